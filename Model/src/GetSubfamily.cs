/*
 * Selectable subfamily row of four code strings, serialized by protobuf-net from its public
 * properties; it implements INotifyPropertyChanged itself instead of deriving from ModelBase, and
 * only NSelect notifies.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class GetSubfamily : INotifyPropertyChanged
    {

        #region Fields

        private Boolean _NSelect;


        public string OOWNCODE { get; set; }

        public string FIBSACCT { get; set; }

        public string BRCODE { get; set; }

        public string CINTERESTCODE { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        public bool NSelect
        {
            get { return this._NSelect; }
            set
            {
                if (value == this._NSelect) return;
                this._NSelect = value;

                // The event is null while nothing is subscribed, so it is checked before being
                // raised.
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("NSelect"));
                }

            }
        }

        #endregion
    }
}
