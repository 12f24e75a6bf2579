using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Serialization
{
    /// <summary>
    /// The client side of the service payloads: an object graph to bytes and back. The type of each
    /// value travels in the bytes, so Deserialize needs no type (a ListContainerObj comes back
    /// holding a List of MenuSC, a SetupParameters, a string, ...). An object is written as its
    /// public read/write properties, leaving out those marked DoNotSerialize; lists, arrays and
    /// dictionaries as their items; simple values as themselves.
    /// </summary>
    public static class Client
    {
        /// <summary>
        /// Every value starts with one of these tags, and all but NullTag are followed by the
        /// type's assembly-qualified name. The reader switches on the tag, so the numbers must
        /// match on both sides.
        /// </summary>
        const byte NullTag = 0, ValueTag = 1, ListTag = 2, DictionaryTag = 3, ObjectTag = 4;

        public static byte[] Serialize(object vData)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                // The writer is closed before ToArray so everything is flushed. ToArray still
                // works on the closed MemoryStream.
                using (BinaryWriter writer = new BinaryWriter(stream))
                    Write(writer, vData);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// A null array throws from the MemoryStream constructor, and truncated bytes end in
        /// EndOfStreamException. Bytes after the first value are ignored.
        /// </summary>
        public static object Deserialize(byte[] vData)
        {
            using (BinaryReader reader = new BinaryReader(new MemoryStream(vData)))
                return Read(reader);
        }

        /// <summary>
        /// byte[] counts as a value so it is written as one length-prefixed block, not item by item
        /// as a list.
        /// </summary>
        static bool IsValue(Type type)
        {
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                || type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(Guid) || type == typeof(byte[]);
        }

        /// <summary>
        /// Recursive with no reference tracking. An object that reaches itself recurses until the
        /// stack overflows. An object referenced twice is written twice and read back as two
        /// separate copies.
        /// </summary>
        static void Write(BinaryWriter writer, object value)
        {
            if (value == null) { writer.Write(NullTag); return; }
            Type type = value.GetType();
            if (IsValue(type))
            {
                writer.Write(ValueTag);
                // The reader resolves this name with Type.GetType and throws if it cannot load it.
                // A boxed nullable arrives as its underlying type, so a null int? is written as
                // NullTag.
                writer.Write(type.AssemblyQualifiedName);
                // Enums travel as their underlying number; ReadValue turns it back with
                // Enum.ToObject.
                WriteValue(writer, type.IsEnum ? Convert.ChangeType(value, Enum.GetUnderlyingType(type)) : value);
            }
            else if (value is IDictionary)
            {
                // Dictionaries are tested before lists, so a type that is both is written as a
                // dictionary.
                IDictionary dictionary = (IDictionary)value;
                writer.Write(DictionaryTag);
                writer.Write(type.AssemblyQualifiedName);
                writer.Write(dictionary.Count);
                foreach (DictionaryEntry entry in dictionary)
                {
                    Write(writer, entry.Key);
                    Write(writer, entry.Value);
                }
            }
            else if (value is IList)
            {
                IList list = (IList)value;
                writer.Write(ListTag);
                writer.Write(type.AssemblyQualifiedName);
                writer.Write(list.Count);
                foreach (object item in list)
                    Write(writer, item);
            }
            else
            {
                // Names are written with each value, so reading does not depend on the order
                // GetProperties returns them.
                List<PropertyInfo> properties = GetProperties(type);
                writer.Write(ObjectTag);
                writer.Write(type.AssemblyQualifiedName);
                writer.Write(properties.Count);
                foreach (PropertyInfo property in properties)
                {
                    writer.Write(property.Name);
                    Write(writer, property.GetValue(value, null));
                }
            }
        }

        static object Read(BinaryReader reader)
        {
            byte tag = reader.ReadByte();
            if (tag == NullTag) return null;
            // The type name is read before the tag is checked, so an unknown tag first consumes a
            // string and then throws below.
            Type type = Type.GetType(reader.ReadString(), true);
            switch (tag)
            {
                case ValueTag:
                    return ReadValue(reader, type);
                case DictionaryTag:
                    {
                        // The true argument allows a non-public parameterless constructor. A type
                        // without one throws MissingMethodException.
                        IDictionary dictionary = (IDictionary)Activator.CreateInstance(type, true);
                        int count = reader.ReadInt32();
                        for (int i = 0; i < count; i++)
                        {
                            object key = Read(reader);
                            dictionary[key] = Read(reader);
                        }
                        return dictionary;
                    }
                case ListTag:
                    {
                        int count = reader.ReadInt32();
                        // Arrays have no parameterless constructor, so they are built at the read
                        // count.
                        if (type.IsArray)
                        {
                            Array array = Array.CreateInstance(type.GetElementType(), count);
                            for (int i = 0; i < count; i++)
                                array.SetValue(Read(reader), i);
                            return array;
                        }
                        IList list = (IList)Activator.CreateInstance(type, true);
                        for (int i = 0; i < count; i++)
                            list.Add(Read(reader));
                        return list;
                    }
                case ObjectTag:
                    {
                        object value = Activator.CreateInstance(type, true);
                        int count = reader.ReadInt32();
                        for (int i = 0; i < count; i++)
                        {
                            string name = reader.ReadString();
                            // The value is read even when the property is gone or read-only, which
                            // keeps the stream aligned for the next name. Properties absent from
                            // the stream keep their constructor values.
                            object propertyValue = Read(reader);
                            PropertyInfo property = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
                            if (property != null && property.CanWrite)
                                property.SetValue(value, propertyValue, null);
                        }
                        return value;
                    }
                default:
                    throw new InvalidDataException("Unknown serialized value tag " + tag + ".");
            }
        }

        static List<PropertyInfo> GetProperties(Type type)
        {
            List<PropertyInfo> properties = new List<PropertyInfo>();
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                // CanWrite is also true for a private setter, but GetSetMethod() returns only a
                // public one, so such properties are left out. Indexers are skipped because they
                // need arguments.
                if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0
                    && property.GetSetMethod() != null && !property.IsDefined(typeof(DoNotSerialize), true))
                    properties.Add(property);
            }
            return properties;
        }

        static void WriteValue(BinaryWriter writer, object value)
        {
            switch (Type.GetTypeCode(value.GetType()))
            {
                case TypeCode.Boolean: writer.Write((bool)value); break;
                case TypeCode.Char: writer.Write((char)value); break;
                case TypeCode.SByte: writer.Write((sbyte)value); break;
                case TypeCode.Byte: writer.Write((byte)value); break;
                case TypeCode.Int16: writer.Write((short)value); break;
                case TypeCode.UInt16: writer.Write((ushort)value); break;
                case TypeCode.Int32: writer.Write((int)value); break;
                case TypeCode.UInt32: writer.Write((uint)value); break;
                case TypeCode.Int64: writer.Write((long)value); break;
                case TypeCode.UInt64: writer.Write((ulong)value); break;
                case TypeCode.Single: writer.Write((float)value); break;
                case TypeCode.Double: writer.Write((double)value); break;
                case TypeCode.Decimal: writer.Write((decimal)value); break;
                // ToBinary keeps the Kind, and a Local time is read back adjusted to the reader's
                // time zone.
                case TypeCode.DateTime: writer.Write(((DateTime)value).ToBinary()); break;
                case TypeCode.String: writer.Write((string)value); break;
                default:
                    if (value is TimeSpan) writer.Write(((TimeSpan)value).Ticks);
                    else if (value is Guid) writer.Write(((Guid)value).ToByteArray());
                    else { byte[] bytes = (byte[])value; writer.Write(bytes.Length); writer.Write(bytes); }
                    break;
            }
        }

        static object ReadValue(BinaryReader reader, Type type)
        {
            // Enums are read as their underlying type and converted back on return.
            Type valueType = type.IsEnum ? Enum.GetUnderlyingType(type) : type;
            object value;
            switch (Type.GetTypeCode(valueType))
            {
                case TypeCode.Boolean: value = reader.ReadBoolean(); break;
                case TypeCode.Char: value = reader.ReadChar(); break;
                case TypeCode.SByte: value = reader.ReadSByte(); break;
                case TypeCode.Byte: value = reader.ReadByte(); break;
                case TypeCode.Int16: value = reader.ReadInt16(); break;
                case TypeCode.UInt16: value = reader.ReadUInt16(); break;
                case TypeCode.Int32: value = reader.ReadInt32(); break;
                case TypeCode.UInt32: value = reader.ReadUInt32(); break;
                case TypeCode.Int64: value = reader.ReadInt64(); break;
                case TypeCode.UInt64: value = reader.ReadUInt64(); break;
                case TypeCode.Single: value = reader.ReadSingle(); break;
                case TypeCode.Double: value = reader.ReadDouble(); break;
                case TypeCode.Decimal: value = reader.ReadDecimal(); break;
                case TypeCode.DateTime: value = DateTime.FromBinary(reader.ReadInt64()); break;
                case TypeCode.String: value = reader.ReadString(); break;
                default:
                    if (type == typeof(TimeSpan)) value = new TimeSpan(reader.ReadInt64());
                    else if (type == typeof(Guid)) value = new Guid(reader.ReadBytes(16));
                    else value = reader.ReadBytes(reader.ReadInt32());
                    break;
            }
            return type.IsEnum ? Enum.ToObject(type, value) : value;
        }
    }
}
