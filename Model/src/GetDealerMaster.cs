/*
 * Holds one dealer master record as a flat set of public properties that protobuf-net serializes
 * through the ProtoContract below, so each public getter and setter pair becomes a wire field.
 * Only NSelect raises PropertyChanged. The address, code and location properties are plain
 * wrappers over their backing fields and accept any value, including null, without checks or
 * notification. A bound list can therefore track selection changes per row, while the rest of the
 * record is only read and written through its properties.
 */
using ProtoBuf;

namespace Model
{
    /// <summary>
    /// ImplicitFields.AllPublic makes protobuf-net number the public members by name order, so
    /// adding, removing or renaming a public property here can shift the numbers and mismatch data
    /// written by the other side; NSelect is public too and is serialized along with the record
    /// data.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class GetDealerMaster
    {
        #region INotifyPropertyChanged Members

        /// <summary>
        /// Raised only by the NSelect setter; handlers attached here see no change from any other
        /// property.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        #endregion

        bool _NSelect;
        public bool NSelect
        {
            get
            {
                return _NSelect;
            }

            set
            {
                // Returning early on an equal value means setting NSelect to true twice raises one
                // notification, not two, so bound views do not react to non-changes.
                if (value == _NSelect)
                    return;

                _NSelect = value;
                // The null check skips raising when nobody has subscribed; the string passed below
                // must match the property name for bindings to pick up the change.
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("NSelect"));
                }
            }
        }
        string _OOWNCODE;
        public string OOWNCODE
        {
            get { return _OOWNCODE; }
            set { _OOWNCODE = value; }
        }

        string _FIBSACCT;
        public string FIBSACCT
        {
            get { return _FIBSACCT; }
            set { _FIBSACCT = value; }
        }
        string _ADDRESS1;
        public string ADDRESS1
        {
            get { return _ADDRESS1; }
            set { _ADDRESS1 = value; }
        }

        string _ADDRESS2;
        public string ADDRESS2
        {
            get { return _ADDRESS2; }
            set { _ADDRESS2 = value; }
        }

        string _ADDRESS3;
        public string ADDRESS3
        {
            get { return _ADDRESS3; }
            set { _ADDRESS3 = value; }
        }
        string _CITY;
        public string CITY
        {
            get { return _CITY; }
            set { _CITY = value; }
        }
        /// <summary>
        /// PINCODE is a double, so a value such as 560001 is held as a number and any leading zero
        /// in source text is not kept; code turning it back into text must supply its own digit
        /// count and format.
        /// </summary>
        double _PINCODE;
        public double PINCODE
        {
            get { return _PINCODE; }
            set { _PINCODE = value; }
        }

        string _BRCODE;
        public string BRCODE
        {
            get { return _BRCODE; }
            set { _BRCODE = value; }
        }
        string _COUNTRY;
        public string COUNTRY
        {
            get { return _COUNTRY; }
            set { _COUNTRY = value; }
        }

        string _CSTATE;
        public string CSTATE
        {
            get { return _CSTATE; }
            set { _CSTATE = value; }
        }
        string _CFRONTCODE;
        public string CFRONTCODE
        {
            get { return _CFRONTCODE; }
            set { _CFRONTCODE = value; }
        }
        string _CFOFRONTCODE;
        public string CFOFRONTCODE
        {
            get { return _CFOFRONTCODE; }
            set { _CFOFRONTCODE = value; }
        }
        string _CCURFOFRONTCODE;
        public string CCURFOFRONTCODE
        {
            get { return _CCURFOFRONTCODE; }
            set { _CCURFOFRONTCODE = value; }
        }

    }
}
