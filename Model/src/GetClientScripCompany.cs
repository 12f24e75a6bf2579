/*
 * Holds one client's scrip-company record as protobuf-serialized strings, plus an NSelect flag
 * whose setter raises PropertyChanged only when the value differs.
 */
using ProtoBuf;
using System.ComponentModel;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class GetClientScripCompany
    {
        public string CATEGORY { get; set; }
        public string OOWNCODE { get; set; }
        public string FIBSACCT { get; set; }
        public string DEMAT { get; set; }
        public string CITY { get; set; }
        public string STATE { get; set; }
        public string COUNTRY { get; set; }
        bool _NSelect;
        public bool NSelect
        {
            get { return _NSelect; }
            set
            {
                // Skipping equal assignments keeps repeated sets of the same value from firing
                // redundant change notifications.
                if (value != this._NSelect)
                {
                    this._NSelect = value;
                    // Raising an event that has no subscribers would throw, so the handler is
                    // checked first.
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs("NSelect"));
                    }
                }
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;


    }
}
