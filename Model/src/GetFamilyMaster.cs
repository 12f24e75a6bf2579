/*
 * Holds one family master record for protobuf-net serialization, with implicit public member
 * numbering; only the NSelect flag notifies listeners through PropertyChanged, while OOWNCODE,
 * FIBSACCT and BRCODE are plain stored values that accept null.
 */
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class GetFamilyMaster
    {
        #region INotifyPropertyChanged Members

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
                // Equal values return early, so selecting an already selected row raises no
                // PropertyChanged.
                if (value == _NSelect)
                    return;

                _NSelect = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("NSelect"));
                }
            }
        }
        /// <summary>
        /// Renaming or adding public properties changes the name-ordered protobuf field numbers, so
        /// both ends must share the same member set.
        /// </summary>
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

        string _BRCODE;
        public string BRCODE
        {
            get { return _BRCODE; }
            set { _BRCODE = value; }
        }


    }
}
