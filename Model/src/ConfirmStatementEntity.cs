/*
 * Groups one client code with two lists and raises PropertyChanged on every property assignment.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class ConfirmStatementEntity
    {
        /// <summary>
        /// Public but marked ProtoIgnore, so only the properties are serialized; assigning these
        /// fields directly raises no change event.
        /// </summary>
        [ProtoIgnore] public string _ClientCode;
        [ProtoIgnore] public List<TransactionEntity> _ListOfTransactionEntity;
        [ProtoIgnore] public List<NotionalProfitLossDerEntity> _ListOfNotionalProfitLoss;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Checks for subscribers first, so a set with no handlers attached does nothing more; it
        /// fires on every set, even when the new value equals the old one.
        /// </summary>
        private void OnChanegd(string p)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(p));
            }
        }
        public string ClientCode
        {
            get { return _ClientCode; }
            set { _ClientCode = value; OnChanegd("ClientCode"); }
        }
        public List<TransactionEntity> ListOfTransactionEntity
        {
            get { return _ListOfTransactionEntity; }
            // Fires only when the list reference is replaced; adding or removing items in the
            // current list raises nothing.
            set { _ListOfTransactionEntity = value; OnChanegd("ListOfTransactionEntity"); }
        }
        public List<NotionalProfitLossDerEntity> ListOfNotionalProfitLoss
        {
            get { return _ListOfNotionalProfitLoss; }
            set { _ListOfNotionalProfitLoss = value; OnChanegd("ListOfNotionalProfitLoss"); }
        }
    }
}
