/*
 * Holds one contract record as a set of public properties that protobuf-net can serialize. Each
 * setter hands its private backing field by reference to the inherited SetValue, so every change
 * goes through that shared helper.
 */
using ProtoBuf;
using System;

namespace Model
{
    /// <summary>
    /// ImplicitFields.AllPublic lets protobuf-net pick up the public properties without explicit
    /// member tags, so renaming, adding or removing one can change how already stored data maps
    /// back.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class DigitalContract : ModelBase<DigitalContract>
    {
        /// <summary>
        /// Each new instance starts with NSelect true.
        /// </summary>
        private bool _NSelect = true;
        public bool NSelect
        {
            get { return _NSelect; }
            // Setting the backing field directly would skip whatever SetValue does.
            set { this.SetValue(ref _NSelect, value); }
        }

        private string _Clientcode;
        public string Clientcode
        {
            get { return _Clientcode; }
            set { this.SetValue(ref _Clientcode, value); }
        }
        private string _Exchange;
        public string Exchange
        {
            get { return _Exchange; }
            set { this.SetValue(ref _Exchange, value); }
        }
        private string _BookType;
        public string BookType
        {
            get { return _BookType; }
            set { this.SetValue(ref _BookType, value); }
        }

        private int _Settle;
        public int Settle
        {
            get { return _Settle; }
            set { this.SetValue(ref _Settle, value); }
        }

        private double _Contract;
        public double Contract
        {
            get { return _Contract; }
            set { this.SetValue(ref _Contract, value); }
        }
        /// <summary>
        /// ContDate holds DateTime.MinValue until it is set.
        /// </summary>
        private DateTime _ContDate;
        public DateTime ContDate
        {
            get { return _ContDate; }
            set { this.SetValue(ref _ContDate, value); }
        }
        private string _ProdDescription;
        public string ProdDescription
        {
            get { return _ProdDescription; }
            set { this.SetValue(ref _ProdDescription, value); }
        }
        private int _Product;
        public int Product
        {
            get { return _Product; }
            set { this.SetValue(ref _Product, value); }
        }
    }
}
