/*
 * Combines CEXCH, CBOOKTYPE and NSETTLEMENT into an immutable key object whose identity is the
 * three values rather than the reference. Two instances built from equal values are equal and hash
 * alike, so a lookup with a freshly built UW finds an entry stored under another instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace A
{
    internal sealed class UW<T0, T1, T2>
    {
        readonly T0 exchange;
        public T0 CEXCH { get { return exchange; } }

        readonly T1 bookType;
        public T1 CBOOKTYPE { get { return bookType; } }

        readonly T2 settlement;
        public T2 NSETTLEMENT { get { return settlement; } }

        public UW(T0 CEXCH, T1 CBOOKTYPE, T2 NSETTLEMENT)
        {
            this.exchange = CEXCH;
            this.bookType = CBOOKTYPE;
            this.settlement = NSETTLEMENT;
        }

        public override string ToString()
        {
            // Output interleaves QW.NN texts with the field values and ends with the same
            // QW.NN(106107) call as the sibling key types; a null field appends nothing.
            var builder = new StringBuilder();
            builder.Append(QW.NN(120766));
            builder.Append(CEXCH);
            builder.Append(QW.NN(108140));
            builder.Append(CBOOKTYPE);
            builder.Append(QW.NN(108415));
            builder.Append(NSETTLEMENT);
            builder.Append(QW.NN(106107));
            return builder.ToString();
        }

        public override bool Equals(object value)
        {
            var code = value as UW<T0, T1, T2>;
            return code != null
            && EqualityComparer<T0>.Default.Equals(CEXCH, code.CEXCH)
            && EqualityComparer<T1>.Default.Equals(CBOOKTYPE, code.CBOOKTYPE)
            && EqualityComparer<T2>.Default.Equals(NSETTLEMENT, code.NSETTLEMENT);
        }

        public override int GetHashCode()
        {
            // The seed differs per class, so keys of different classes holding equal values rarely
            // share a hash.
            var hashCode = 485553542;
            hashCode = hashCode * -1521134295 + EqualityComparer<T0>.Default.GetHashCode(CEXCH);
            hashCode = hashCode * -1521134295 + EqualityComparer<T1>.Default.GetHashCode(CBOOKTYPE);
            hashCode = hashCode * -1521134295 + EqualityComparer<T2>.Default.GetHashCode(NSETTLEMENT);
            return hashCode;
        }
    }
}
