/*
 * Holds a ClientName, StrikePrice and Optiontype triple as an immutable value with value equality,
 * suited as a key for hashing or grouping. ToString, Equals and GetHashCode all walk the fields in
 * the same order, and a CW never equals an AW holding the same values because the cast in Equals
 * rejects it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace A
{
    internal sealed class CW<T0, T1, T2>
    {
        readonly T0 clientName;
        public T0 ClientName { get { return clientName; } }

        readonly T1 strikePrice;
        public T1 StrikePrice { get { return strikePrice; } }

        readonly T2 optionType;
        public T2 Optiontype { get { return optionType; } }

        public CW(T0 ClientName, T1 StrikePrice, T2 Optiontype)
        {
            this.clientName = ClientName;
            this.strikePrice = StrikePrice;
            this.optionType = Optiontype;
        }

        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.Append(QW.NN(108789));
            builder.Append(ClientName);
            builder.Append(QW.NN(108725));
            builder.Append(StrikePrice);
            builder.Append(QW.NN(108758));
            builder.Append(Optiontype);
            builder.Append(QW.NN(106107));
            return builder.ToString();
        }

        public override bool Equals(object value)
        {
            // Null or any non-CW argument fails the cast and returns false; each later field is
            // compared only while the earlier ones match.
            var code = value as CW<T0, T1, T2>;
            return code != null
            && EqualityComparer<T0>.Default.Equals(ClientName, code.ClientName)
            && EqualityComparer<T1>.Default.Equals(StrikePrice, code.StrikePrice)
            && EqualityComparer<T2>.Default.Equals(Optiontype, code.Optiontype);
        }

        public override int GetHashCode()
        {
            // The result is the fixed seed times -1521134295 plus each field hash; readonly fields
            // keep it stable only while the referenced objects themselves stay unchanged.
            var hashCode = 1808690336;
            hashCode = hashCode * -1521134295 + EqualityComparer<T0>.Default.GetHashCode(ClientName);
            hashCode = hashCode * -1521134295 + EqualityComparer<T1>.Default.GetHashCode(StrikePrice);
            hashCode = hashCode * -1521134295 + EqualityComparer<T2>.Default.GetHashCode(Optiontype);
            return hashCode;
        }
    }
}
