/*
 * Builds combo box data from an enum by reflection: each enum member becomes one entry whose value
 * is the member name and whose display text is its Description attribute. The BankUploadMod
 * property does this for BankUploadModeSC.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using Model;

namespace FenraTo.DayToDay
{
    public class BankUploadMode
    {
        public BankUploadMode()
        {

        }
        public ComboBoxSource BankUploadMod
        {
            get
            {
                // A new source is built by reflection on every get.
                return GetEnumSOurce<BankUploadModeSC>();
            }
        }

        public static ComboBoxSource GetEnumSOurce<T>()
        {
            Type type = typeof(T);
            // Only enum types are accepted; anything else fails before any entries are built.
            if (!type.IsEnum) throw new System.ArgumentException(A.CK.ZZ(188828) + type.Name + A.CK.ZZ(188841));
            ComboBoxSource result = new ComboBoxSource();
            FieldInfo[] fields = type.GetFields();
            FieldInfo field;
            object value;
            DescriptionAttribute[] attris;
            string desc;
            ComboBoxData Ret;
            foreach (FieldInfo field_loopVariable in fields)
            {
                field = field_loopVariable;
                // This skips the enum's instance backing field, so only the declared members are
                // kept.
                if (field.IsLiteral == false)
                {
                    continue;
                }

                // For a member such as Foo = 1, the boxed enum value's ToString gives "Foo", not
                // "1".
                value = field.GetValue(type);
                attris = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
                // A member without a Description gets an empty display text.
                desc = string.Empty;
                if (attris != null && attris.Length > 0)
                {
                    desc = attris[0].Description;
                }
                Ret = new ComboBoxData { CValueMember = value.ToString(), DisplayMember = desc };
                result.Add(Ret);
            }
            return result;
        }
    }
}
