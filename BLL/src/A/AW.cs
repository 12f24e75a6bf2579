/*
 * Bundles CSCRIPNAME, NSTRIKPRICE and COPTIONTYPE into one immutable value with field-wise
 * equality, so it can act as a composite key in a Dictionary, HashSet or LINQ grouping. Equals and
 * GetHashCode both compare fields through EqualityComparer<T>.Default, which keeps equal instances
 * hashing alike.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace A
{
    internal sealed class AW<T0, T1, T2>
    {
        readonly T0 scripName;
        public T0 CSCRIPNAME { get { return scripName; } }

        readonly T1 strikePrice;
        public T1 NSTRIKPRICE { get { return strikePrice; } }

        readonly T2 optionType;
        public T2 COPTIONTYPE { get { return optionType; } }

        public AW(T0 CSCRIPNAME, T1 NSTRIKPRICE, T2 COPTIONTYPE)
        {
            this.scripName = CSCRIPNAME;
            this.strikePrice = NSTRIKPRICE;
            this.optionType = COPTIONTYPE;
        }

        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.Append(QW.NN(108194));
            builder.Append(CSCRIPNAME);
            builder.Append(QW.NN(120787));
            builder.Append(NSTRIKPRICE);
            builder.Append(QW.NN(120820));
            builder.Append(COPTIONTYPE);
            builder.Append(QW.NN(106107));
            return builder.ToString();
        }

        public override bool Equals(object value)
        {
            // The as cast yields null for other types, including AW with other type arguments, so
            // those never compare equal; sealing the class keeps the check symmetric.
            var code = value as AW<T0, T1, T2>;
            return code != null
            && EqualityComparer<T0>.Default.Equals(CSCRIPNAME, code.CSCRIPNAME)
            && EqualityComparer<T1>.Default.Equals(NSTRIKPRICE, code.NSTRIKPRICE)
            && EqualityComparer<T2>.Default.Equals(COPTIONTYPE, code.COPTIONTYPE);
        }

        public override int GetHashCode()
        {
            // Fields are mixed in order, so swapping two values usually changes the hash; a null
            // field adds 0, and overflow wraps in the default unchecked context.
            var hashCode = 1213605508;
            hashCode = hashCode * -1521134295 + EqualityComparer<T0>.Default.GetHashCode(CSCRIPNAME);
            hashCode = hashCode * -1521134295 + EqualityComparer<T1>.Default.GetHashCode(NSTRIKPRICE);
            hashCode = hashCode * -1521134295 + EqualityComparer<T2>.Default.GetHashCode(COPTIONTYPE);
            return hashCode;
        }
    }
}
