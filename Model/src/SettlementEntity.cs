/*
 * Holds one settlement row as plain get and set properties over private fields, with no validation
 * or other logic in any accessor.
 */
using System.ComponentModel.DataAnnotations;
namespace Model {
    public class SettlementEntity {
        /// <summary>
        /// Starts false until a caller sets it.
        /// </summary>
        private bool select;
        public bool Select {
            get { return select; }
            set { select = value; }
        }
        private string exchangeCode;
        public string ExchangeCode {
            get { return exchangeCode; }
            set { this.exchangeCode = value; }
        }
        private string bookType;
        public string BookType {
            get { return bookType; }
            set { this.bookType = value; }
        }
        private string bookTypeCode;
        public string BookTypeCode {
            get { return bookTypeCode; }
            set { this.bookTypeCode = value; }
        }
        /// <summary>
        /// Defaults to 0, while every string field here starts as null until assigned.
        /// </summary>
        private int settlement;
        public int Settlement {
            get { return settlement; }
            set { this.settlement = value; }
        }
        /// <summary>
        /// Like the other fields, it is read and written only through its property.
        /// </summary>
        private string operation;

        public string Operation {
            get { return operation; }
            set { this.operation = value; }
        }

    }
}
