/*
 * Builds combo box sources from enum types by reflection, pairing each constant's value with its
 * Description text.
 */
using System;
using Model;
using System.ComponentModel;
using System.Reflection;

namespace FenraTo
{
    public class PrintComboSC
    {

        public PrintComboSC()
        {
        } 

        /// <summary>
        /// A new ComboBoxSource is built on every get.
        /// </summary>
        public ComboBoxSource PrintOutputSC { get { return GetEnumSOurce<PrintOutputSC>(); } }

        public static ComboBoxSource GetEnumSOurce<T>()
        {
            var type = typeof(T);
            if (!type.IsEnum) throw new ArgumentException(A.CK.ZZ(188828) + type.Name + A.CK.ZZ(188841));

            ComboBoxSource enSource = new ComboBoxSource();
            var fields = type.GetFields();
            foreach (var field in fields)
            {
                // IsLiteral keeps only the enum constants and skips the instance field that stores
                // an enum's underlying value.
                if (field.IsLiteral)
                {
                    // GetValue ignores its argument for a static field, so passing type has no
                    // effect.
                    var value = field.GetValue(type);

                    var description = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);

                    var displayMember = string.Empty;

                    if (description != null && description.Length > 0)
                    {
                        displayMember = description[0].Description;
                    }

                    // The boxed enum's ToString gives the member name, so a constant named Screen
                    // yields CValueMember "Screen", not its number; a constant without a
                    // DescriptionAttribute gets an empty DisplayMember.
                    ComboBoxData enumData = new ComboBoxData() { CValueMember = value.ToString(), DisplayMember = displayMember };
                    enSource.Add(enumData);
                }
            }
            return enSource;
        }
    }
}
