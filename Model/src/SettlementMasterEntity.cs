/*
 * Holds one settlement record: its dates, batch numbers, processing flags and file names,
 * serialized with protobuf-net. All data members are plain auto-properties with no validation or
 * change notification. The one exception is NSelect, which raises PropertyChanged when its value
 * actually changes, so a bound UI can track whether the record is selected.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using ProtoBuf;

namespace Model
{
    /// <summary>
    /// With ImplicitFields.AllPublic, protobuf-net numbers the public members alphabetically, so
    /// adding or renaming a public property can renumber others and break existing serialized data.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class SettlementMasterEntity : ModelBase<SettlementMasterEntity>
    {

        /// <summary>
        /// Backing field for NSelect; the other properties have no backing fields and send no
        /// notifications.
        /// </summary>
        bool _NSelect;
        /// <summary>
        /// Only the NSelect setter raises this event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        public string BILLPROCESSED { get; set; }
        public DateTime CL_DATE { get; set; }
        public string CONTRACTPROCESSED { get; set; }
        public string EXCHCODE { get; set; }
        public string GROUPCODE { get; set; }
        public string GROUPNAME { get; set; }
        public int N6A7ABATCHNO { get; set; }
        public int NCLICHNBATCHNO { get; set; }
        public int NCPDEALBATCHNO { get; set; }
        public int NOTRBATCHNO { get; set; }
        public DateTime OP_DATE { get; set; }
        public string PAYAUTO { get; set; }
        public DateTime PAYIN_DATE_F { get; set; }
        public DateTime PAYIN_DATE_S { get; set; }
        public DateTime PAYOUT_DATE_F { get; set; }
        public DateTime PAYOUT_DATE_S { get; set; }
        public string SETASDEFAULT { get; set; }
        public int SETTLEVALLAN { get; set; }
        public int SETVALLAN1 { get; set; }
        public int SETVALLAN2 { get; set; }
        public int SETVALLAN3 { get; set; }
        public int SETVALLAN4 { get; set; }
        public int SETVALLAN5 { get; set; }
        public int VALLAN { get; set; }
        public string OPERATION { get; set; }
        public string SEGMENTPERMITTED { get; set; }
        public DateTime SELECTOPDATE { get; set; }
        public DateTime SELECTCLDATE { get; set; }
        public string CSAUDAFILE { get; set; }
        public string CNODELIVERYFILE { get; set; }
        public string CHAVALAFILE { get; set; }
        public string CDAILYMARGINFILE { get; set; }
        public string CVOLATILITYFILE { get; set; }
        public string CBILLFILE { get; set; }
        public string CSHAREIOFILE { get; set; }
        public string CFINANCIALPOSTING { get; set; }
        public string CDEMATIOFILE { get; set; }

        public bool NSelect
        {
            get { return _NSelect; }
            set
            {
                // Skips the assignment and event when nothing changes, e.g. setting true while
                // already true.
                if (value == _NSelect) return;
                _NSelect = value;
                if (PropertyChanged != null)
                {
                    // The string must match the property name exactly or bindings on NSelect will
                    // not refresh.
                    PropertyChanged(this, new PropertyChangedEventArgs("NSelect"));
                }
            }
        }
    }
}
