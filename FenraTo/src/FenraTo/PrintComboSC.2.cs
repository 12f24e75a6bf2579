using System;
using System.ComponentModel;
using System.Reflection;
using Model;

namespace FenraTo
{
    /// <summary>
    /// A new ComboBoxSource is built on every read of PrintOutputSC.
    /// </summary>
    public class PrintComboSC
    {
        public ComboBoxSource PrintOutputSC
        {
            get { return GetEnumSOurce<PrintOutputSC>(); }
        }


        /// <summary>
        /// Builds combo items from an enum's members and throws ArgumentException for a non-enum T.
        /// Only literal fields are kept, which skips the enum's instance backing field. A member
        /// Foo with Description "Bar" gives CValueMember "Foo" and DisplayMember "Bar". A member
        /// without a Description gets an empty DisplayMember.
        /// </summary>
        public static ComboBoxSource GetEnumSOurce<T>()
        {
            Type enumType = typeof(T);
            if (!enumType.IsEnum)
                throw new ArgumentException("Type ‘" + enumType.Name + "’ is not an enum");

            ComboBoxSource sRes = new ComboBoxSource();
            var ss = enumType.GetFields();
            foreach (FieldInfo field in ss)
            {
                if (field.IsLiteral)
                {
                    // The object argument is ignored for a constant field. ToString on the boxed
                    // enum value gives the member name, not the number.
                    object value = field.GetValue(enumType);
                    DescriptionAttribute[] attributes = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
                    string desc = string.Empty;
                    if (attributes != null && attributes.Length > 0)
                    {
                        desc = attributes[0].Description; //Should only be one of these per value.                       
                    }
                    ComboBoxData cbData = new ComboBoxData() { CValueMember = value.ToString(), DisplayMember = desc };
                    sRes.Add(cbData);
                }
            }
            return sRes;
        }
    }
}
