/*
 * Carries one record of code, name, exchange, book type, rate and margin values as protobuf-net
 * data, where the public properties are serialized and the private backing fields are not. Every
 * setter routes through ModelBase.SetValue with the field by reference and the property name, so
 * values set during deserialization also pass through SetValue.
 */
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class NoDeliveryMarkingMod : ModelBase<NoDeliveryMarkingMod>
    {
        /// <summary>
        /// Keeps a public parameterless constructor, which protobuf-net uses by default to create
        /// instances when deserializing.
        /// </summary>
        public NoDeliveryMarkingMod()
        {

        }

        #region Property Paramters
        /// <summary>
        /// These fields are private, so protobuf-net's AllPublic mode reaches them only through the
        /// properties below.
        /// </summary>
        private string _CSCRIPCODE;
        private string _CSCRIPNAME;
        private string _CEXCHANGE;
        private string _CBOOKTYPECODE;
        private string _CBOOKTYPE;
        private int _NVALLAN;
        private string _CNODELIVERY;
        private double _NHAVALARATE;
        private double _NBUYERMARGIN;
        private double _NSELLERMARGIN;
        private double _NVOLBUYPER;
        #endregion

        #region Public Property

        public string CSCRIPCODE
        {
            get { return _CSCRIPCODE; }

            // The name literal goes to SetValue exactly as written; renaming a property does not
            // update it, so each literal has to change along with its property.
            set { SetValue(ref _CSCRIPCODE, value, "CSCRIPCODE"); }
        }

        public string CSCRIPNAME
        {
            get { return _CSCRIPNAME; }

            set { SetValue(ref _CSCRIPNAME, value, "CSCRIPNAME"); }
        }

        public string CEXCHANGE
        {
            get { return _CEXCHANGE; }

            set { SetValue(ref _CEXCHANGE, value, "CEXCHANGE"); }
        }

        public string CBOOKTYPECODE
        {
            get { return _CBOOKTYPECODE; }

            set { SetValue(ref _CBOOKTYPECODE, value, "CBOOKTYPECODE"); }
        }

        public string CBOOKTYPE
        {
            get { return _CBOOKTYPE; }

            set { SetValue(ref _CBOOKTYPE, value, "CBOOKTYPE"); }
        }

        /// <summary>
        /// NVALLAN is the only int here; the other numeric members are doubles, and all of them
        /// default to 0.
        /// </summary>
        public int NVALLAN
        {
            get { return _NVALLAN; }

            set { SetValue(ref _NVALLAN, value, "NVALLAN"); }
        }

        public string CNODELIVERY
        {
            get { return _CNODELIVERY; }

            set { SetValue(ref _CNODELIVERY, value, "CNODELIVERY"); }
        }

        public double NHAVALARATE
        {
            get { return _NHAVALARATE; }

            set { SetValue(ref _NHAVALARATE, value, "NHAVALARATE"); }
        }

        public double NBUYERMARGIN
        {
            get { return _NBUYERMARGIN; }

            set { SetValue(ref _NBUYERMARGIN, value, "NBUYERMARGIN"); }
        }

        public double NSELLERMARGIN
        {
            get { return _NSELLERMARGIN; }

            set { SetValue(ref _NSELLERMARGIN, value, "NSELLERMARGIN"); }
        }

        public double NVOLBUYPER
        {
            get { return _NVOLBUYPER; }

            set { SetValue(ref _NVOLBUYPER, value, "NVOLBUYPER"); }
        }
        #endregion
    }
}
