/*
 * Client list row for protobuf-net, serialized from its public properties, with account, branch,
 * family, address, mail and record fields. Tags come from alphabetical member order, so adding or
 * renaming a public property can shift other members' tags. Only NSelect raises a change event;
 * every other property is a plain auto-property.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modClientlisttable : ModelBase<modClientlisttable>
    {
        public string OOWNCODE { get; set; }
        public string FIBSACCT { get; set; }
        public string BRCODE { get; set; }
        public string CTERMCODE { get; set; }
        public string FIBSTYPE { get; set; }
       
        public string CODE { get; set; }
        public string FAMILY { get; set; }
        public string SUBCODE { get; set; }
        public string GROUPCODE { get; set; }
        public string SUBFAMILY { get; set; }
        public long TOTALRECORDS { get; set; }


        #region Fields

        private Boolean _NSelect;


        /// <summary>
        /// Hides any inherited member named PropertyChanged; NSelect raises this event, not an
        /// inherited one.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;

        public bool NSelect
        {
            get { return this._NSelect; }
            set
            {
                // Unchanged values return early and raise no event.
                if (value == this._NSelect) return;
                this._NSelect = value;

                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("NSelect"));
                }

            }
        }

        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string State { get; set; }
        public string CityName { get; set; }
        public string PinCode { get; set; }
        public string Country { get; set; }
        public string PANNumber { get; set; }


        public string CINTRODUCERCODE { get; set; }
        public string CRELATIONSHIPCODE { get; set; }
        public string DEALERCODE { get; set; }


        /// <summary>
        /// An int, unlike TOTALRECORDS, which is a long; both stay 0 when absent from the
        /// serialized data.
        /// </summary>
        public int RECORDNUMBER { get; set; }
        public string TOMailAddress { get; set; }
        public string CCMailAddress { get; set; }
        public string BCCMailAddress { get; set; }
        #endregion
    }
}
