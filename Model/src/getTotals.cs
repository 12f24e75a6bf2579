/*
 * Carries debit, credit and net totals as doubles for protobuf-net, and each setter goes through
 * the base class SetValue.
 */
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class getTotals : ModelBase<getTotals>
    {
        private double _nDEBITTOTAL;
        private double _nCREDITTOTAL;
        private double _nNETTOTAL;

        public double NDEBITTOTAL
        {
            get { return _nDEBITTOTAL; }
            // The property name is passed as a literal string, so renaming the property needs this
            // argument changed to match.
            set { SetValue(ref _nDEBITTOTAL, value, "NDEBITTOTAL"); }
        }

        public double NCREDITTOTAL
        {
            get { return _nCREDITTOTAL; }
            set { SetValue(ref _nCREDITTOTAL, value, "NCREDITTOTAL"); }
        }

        public double NNETTOTAL
        {
            get { return _nNETTOTAL; }
            // NNETTOTAL is stored as set and is not computed from the debit and credit totals.
            set { SetValue(ref _nNETTOTAL, value, "NNETTOTAL"); }
        }
        public getTotals()
        {

        }
    }
}
