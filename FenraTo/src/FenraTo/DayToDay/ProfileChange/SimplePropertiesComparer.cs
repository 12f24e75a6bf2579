using System;
using System.Collections.Generic;
using System.Reflection;

namespace FenraTo.DayToDay.ProfileChange
{
    /// <summary>
    /// Lists the public properties in which two copies of a profile-change model differ
    /// (ProfileChange: the edited section against the copy loaded from the server).
    /// </summary>
    public class SimplePropertiesComparer<T>
    {
        /// <summary>
        /// Appends, for each readable public property whose value differs between vCurrent and vOld,
        /// its name to vFields, the old value to vOldValues and the new value to vNewValues (values as
        /// text, null as empty), in declaration order.
        /// </summary>
        public void Compare(T vCurrent, T vOld, ref List<string> vNewValues, ref List<string> vFields, ref List<string> vOldValues)
        {
            foreach (PropertyInfo property in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!property.CanRead || property.GetIndexParameters().Length > 0)
                    continue;
                object current = vCurrent == null ? null : property.GetValue(vCurrent, null);
                object old = vOld == null ? null : property.GetValue(vOld, null);
                if (Equals(current, old))
                    continue;
                vFields.Add(property.Name);
                vOldValues.Add(Convert.ToString(old));
                vNewValues.Add(Convert.ToString(current));
            }
        }
    }
}
