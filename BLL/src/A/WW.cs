/*
 * Pairs CExchCode with CBookType as an immutable two-field key; equality and hashing cover both
 * fields, so it works as a Dictionary or HashSet key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace A
{
    internal sealed class WW<T0, T1>
    {
        readonly T0 exchangeCode;
        public T0 CExchCode { get { return exchangeCode; } }

        readonly T1 bookType;
        public T1 CBookType { get { return bookType; } }

        public WW(T0 CExchCode, T1 CBookType)
        {
            this.exchangeCode = CExchCode;
            this.bookType = CBookType;
        }

        public override string ToString()
        {
            // Prints the exchange code and book type between QW.NN texts, closing with
            // QW.NN(106107).
            var builder = new StringBuilder();
            builder.Append(QW.NN(120853));
            builder.Append(CExchCode);
            builder.Append(QW.NN(120882));
            builder.Append(CBookType);
            builder.Append(QW.NN(106107));
            return builder.ToString();
        }

        public override bool Equals(object value)
        {
            // Both fields must match under their default comparers; a null argument or a WW with
            // different type arguments gives false.
            var code = value as WW<T0, T1>;
            return code != null
            && EqualityComparer<T0>.Default.Equals(CExchCode, code.CExchCode)
            && EqualityComparer<T1>.Default.Equals(CBookType, code.CBookType);
        }

        public override int GetHashCode()
        {
            // The two fields are combined from a negative seed, and int overflow wraps in the
            // default unchecked context.
            var hashCode = -327978145;
            hashCode = hashCode * -1521134295 + EqualityComparer<T0>.Default.GetHashCode(CExchCode);
            hashCode = hashCode * -1521134295 + EqualityComparer<T1>.Default.GetHashCode(CBookType);
            return hashCode;
        }
    }
}
