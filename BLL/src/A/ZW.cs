/*
 * Holds OOWNCODE and FIBSACCT as one immutable pair with value semantics, so two ZW instances with
 * equal parts count as the same key in hashed collections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace A
{
    internal sealed class ZW<T0, T1>
    {
        readonly T0 ownCode;
        public T0 OOWNCODE { get { return ownCode; } }

        readonly T1 account;
        public T1 FIBSACCT { get { return account; } }

        public ZW(T0 OOWNCODE, T1 FIBSACCT)
        {
            this.ownCode = OOWNCODE;
            this.account = FIBSACCT;
        }

        public override string ToString()
        {
            var builder = new StringBuilder();
            // Each value follows its own QW.NN text, and QW.NN(106107) closes the string.
            builder.Append(QW.NN(120911));
            builder.Append(OOWNCODE);
            builder.Append(QW.NN(120938));
            builder.Append(FIBSACCT);
            builder.Append(QW.NN(106107));
            return builder.ToString();
        }

        public override bool Equals(object value)
        {
            // A null OOWNCODE equals another null OOWNCODE here, since EqualityComparer<T>.Default
            // treats two nulls as equal.
            var code = value as ZW<T0, T1>;
            return code != null
            && EqualityComparer<T0>.Default.Equals(OOWNCODE, code.OOWNCODE)
            && EqualityComparer<T1>.Default.Equals(FIBSACCT, code.FIBSACCT);
        }

        public override int GetHashCode()
        {
            // The first field's hash is multiplied before the second is added, so ZW(a, b) and
            // ZW(b, a) generally hash differently.
            var hashCode = 1479540995;
            hashCode = hashCode * -1521134295 + EqualityComparer<T0>.Default.GetHashCode(OOWNCODE);
            hashCode = hashCode * -1521134295 + EqualityComparer<T1>.Default.GetHashCode(FIBSACCT);
            return hashCode;
        }
    }
}
