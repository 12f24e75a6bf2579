/*
 * Holds one firm entry with its codes and names plus a selection flag; only NSelect raises
 * PropertyChanged, and only when its value changes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.Contracts;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class FirmMasterEntity
    {
        private bool _NSelect = false;
        public event PropertyChangedEventHandler PropertyChanged;
        public string CUSERFIRMCODE { get; set; }
        public string CFIRMNAME { get; set; }
        public Double NCOMMODITY { get; set; }
        public int NNBFCFIRM { get; set; }
        public string CSHORTNAME { get; set; }
        public string CORIGINALFIRM { get; set; }
        public Boolean NSelect
        {
            get
            {
                return _NSelect;
            }
            set
            {
                // Returning early on an equal value means setting true twice in a row raises
                // PropertyChanged once.
                if (value == _NSelect)
                    return;
                _NSelect = value;
                // With no handler attached, the event is simply not raised.
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("NSelect"));
                }
            }
        }
    }
}
