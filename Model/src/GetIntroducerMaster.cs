/*
 * Holds one introducer master record for protobuf-net, carrying owner code, account and state
 * values as plain strings; the NSelect setter is the only member that raises PropertyChanged, and
 * it does so only when the value actually changes.
 */
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class GetIntroducerMaster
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
                // Skipping equal assignments keeps repeated selection toggles from firing
                // duplicate notifications to bound views.
                if (value == _NSelect)
                    return;

                _NSelect = value;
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
        /// <summary>
        /// CINTRODUCERSTATE is a free string with no validation; null and empty are both stored
        /// exactly as given.
        /// </summary>
        string _CINTRODUCERSTATE;
        public string CINTRODUCERSTATE
        {
            get { return _CINTRODUCERSTATE; }
            set { _CINTRODUCERSTATE = value; }
        }

    }
}
