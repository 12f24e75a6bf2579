/*
 * Holds one selectable region row of address, code and name strings for protobuf-net, which
 * serializes every public property, NSelect included, under tags set by alphabetical member order.
 * Only NSelect raises a change event.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class GetRegionMaster : ModelBase<GetRegionMaster>
    {
       
        #region Fields

        private Boolean _NSelect;

        public string CADDRESS1 { get; set; }
        public string CADDRESS2 { get; set; }
        public string CADDRESS3 { get; set; }
        public string CROCODE { get; set; }
        public string CRONAME { get; set; }
        public string CZOCODE { get; set; }
        public string CZONAME { get; set; }
        
        
        /// <summary>
        /// Declared new, so it stays separate from any inherited PropertyChanged; only NSelect
        /// raises it.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;

        public bool NSelect
        {
            get { return this._NSelect; }
            set
            {
                // Equal values return early, so reselecting raises no event.
                if (value == this._NSelect) return;
                this._NSelect = value;

                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("NSelect"));
                }

            }
         }           
        #endregion
   }
}
