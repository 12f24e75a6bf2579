using System;
using System.Collections.Generic;
using AppControls;

namespace FenraTo.DayToDay.ProfileChange
{
    /// <summary>Helpers of the profile-change save (ProfileChange.SaveCommand.cs).</summary>
    public static class MyMethods
    {
        /// <summary>
        /// Compares two lists item by item (same position) and gives one row per differing public
        /// property: STr1 the property name, STr2 the old value, STr3 the new value. An item present
        /// in only one list gives rows with the other side empty.
        /// </summary>
        public static List<tbllds> ListCompare<T>(List<T> vCurrent, List<T> vOld)
        {
            List<tbllds> rows = new List<tbllds>();
            int count = Math.Max(vCurrent == null ? 0 : vCurrent.Count, vOld == null ? 0 : vOld.Count);
            for (int i = 0; i < count; i++)
            {
                T current = vCurrent != null && i < vCurrent.Count ? vCurrent[i] : default(T);
                T old = vOld != null && i < vOld.Count ? vOld[i] : default(T);
                List<string> newValues = new List<string>(), fields = new List<string>(), oldValues = new List<string>();
                new SimplePropertiesComparer<T>().Compare(current, old, ref newValues, ref fields, ref oldValues);
                for (int j = 0; j < fields.Count; j++)
                    rows.Add(new tbllds { STr1 = fields[j], STr2 = oldValues[j], STr3 = newValues[j] });
            }
            return rows;
        }
    }
}
