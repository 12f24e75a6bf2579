/*
 * Holds one client record as flat public properties that protobuf-net serializes implicitly. It
 * also gives the class its own PropertyChanged event, hiding the one inherited from
 * ModelBase<ClientEntity>. Subscriptions are kept in a private delegate field and updated without
 * locks, so handlers can be added and removed from several threads at once.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Model
{
    /// <summary>
    /// With ImplicitFields.AllPublic, protobuf-net numbers the public members in name order, so
    /// adding or renaming a property can shift field numbers and break data that was written
    /// earlier.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class ClientEntity : Model.ModelBase<ClientEntity>
    {
        #region Properties

        public string OOWNCODE { get; set; }
        public string OPMTICODE { get; set; }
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
        public string CINTRODUCERCODE { get; set; }
        public string CRELATIONSHIPCODE { get; set; }
        public string DEALERCODE { get; set; }
        public int RECORDNUMBER { get; set; }
        public string TOMailAddress { get; set; }
        public string CCMailAddress { get; set; }
        public string BCCMailAddress { get; set; }

        public string CSEGMENT { get; set; }

        public string Address1 { get; set; }
        public string Address2 { get; set; }

        public string Address3 { get; set; }
        public string State { get; set; }
        public string CityName { get; set; }

        public string PinCode { get; set; }
        public string Country { get; set; }
        public string PANNumber { get; set; }

        public long NHAIRCUT { get; set; }
        public long NVALFACTOR { get; set; }
        /// <summary>
        /// BOOKDATE is not nullable and holds DateTime.MinValue until it is set, unlike
        /// dRecordDate, which can stay null.
        /// </summary>
        public System.DateTime BOOKDATE { get; set; }
        public DateTime? dRecordDate { get; set; }
        public double nPurchaseRate { get; set; }
        public double nCutOffRate { get; set; }

        public string cCutOffTime { get; set; }

        public string cOnlyLedgerBalance { get; set; }

        #endregion

        #region ModelBase

        private PropertyChangedEventHandler propertyChanged;

        /// <summary>
        /// Because the event is declared with new, handlers attached through a
        /// ModelBase&lt;ClientEntity&gt; reference go to the base event, not to this field.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler handler;
                PropertyChangedEventHandler newHandler;
                // Read the current delegate, build the combined one, and publish it only if the
                // field still holds what was read. If another thread changed the field in the
                // meantime, CompareExchange returns the newer value and the loop retries.
                do
                {
                    handler = propertyChanged;
                    newHandler
                        = (PropertyChangedEventHandler)Delegate.Combine(handler, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref propertyChanged, newHandler, handler) != handler);
            }
            remove
            {
                PropertyChangedEventHandler handler;
                PropertyChangedEventHandler newHandler;
                do
                {
                    handler = propertyChanged;
                    // Delegate.Remove yields null when the last handler goes, which empties the
                    // field again; removing a handler that was never added leaves it unchanged.
                    newHandler
                        = (PropertyChangedEventHandler)Delegate.Remove(handler, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref propertyChanged, newHandler, handler) != handler);
            }
        }

        #endregion
    }
}
