using System;
using System.Reflection;

namespace FenraTo.DayToDay.ProfileChange
{
    /// <summary>
    /// The operation a profile-change panel is in. The panels keep it as text (currCrudOpr) and
    /// compare it with these names.
    /// </summary>
    public enum CRUDOperation { Add, Modify, Update }

    /// <summary>Messages of the profile-change panels; the text is in each member's StringValue.</summary>
    public enum CRUDMessage
    {
        /// <summary>Shown after the operation name when a section may not be changed in it.</summary>
        [StringValue(" is not allowed for this section.")]
        OperationUnAllow
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class StringValueAttribute : Attribute
    {
        public StringValueAttribute(string value) { Value = value; }

        public string Value { get; private set; }
    }

    public static class StringValueExtension
    {
        /// <summary>The StringValue text of an enum member, or its name when it has none.</summary>
        public static string GetStringValue(this Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            StringValueAttribute attribute = field == null ? null : (StringValueAttribute)Attribute.GetCustomAttribute(field, typeof(StringValueAttribute));
            return attribute != null ? attribute.Value : value.ToString();
        }
    }
}
