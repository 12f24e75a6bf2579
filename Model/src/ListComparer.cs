/*
 * Reflection helpers over public instance properties: a comparer that matches objects on chosen
 * properties, a protobuf byte holder, an object list with a bulk add, and extension methods that
 * make shallow property-by-property copies. The comparer resolves its properties once in the
 * constructor and reads them on every comparison.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;

namespace Model
{
    public class ListComparer<T>
      : IEqualityComparer<T>
    {
        PropertyInfo _PropertyInfo;
        List<PropertyInfo> _Info = new List<PropertyInfo>();


        public ListComparer(params string [] propertyName)
        {
            foreach(var o in propertyName)
            {
                _PropertyInfo = typeof(T).GetProperty(o, BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetProperty);
                _Info.Add(_PropertyInfo);
            }
 

            // With no names at all, or when the last name matches no public instance property, the
            // lookup is left null and the constructor throws.
            if (_PropertyInfo == null)
            {
                throw new ArgumentException(string.Format("{0} is not a property of type {1}.", propertyName, typeof(T)));
            }
        }

        /// <summary>
        /// Example with names "A","B": x.A=1 and y.A=1 pass, because boxed values compare with
        /// Equals; then x.B=null and y.B="z" fail, and the method returns false.
        /// </summary>
        public bool Equals(T x, T y)
        {
            var o = true;
            foreach (var item in _Info)
            {
                var lhsValue = item.GetValue(x, null);
                var rhsValue = item.GetValue(y, null);
                // A null left value matches only a null right value; the first mismatch ends the
                // check.
                o = lhsValue == null ? o && rhsValue == null: o && lhsValue.Equals(rhsValue);
                if (!o)
                    return false;
            }

            return o;
        }

        public int GetHashCode(T obj)
        {
            // Hashes only the property for the last name. Objects that are equal under Equals
            // agree on that property, so they get equal hashes; a null value hashes to 0.
            object propertyValue = _PropertyInfo.GetValue(obj, null);
            if (propertyValue == null)
                return 0;
            else
                return propertyValue.GetHashCode();
        }
    }

    [ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllPublic)]
    public class ListContainer
    {
        private byte[] _ListItem;
        public byte[] ListItem
        {
            get { return _ListItem; }
            set { _ListItem = value; }
        }
    }

    public class ListContainerObj
      : List<object>
    {
        public void AddCollection(params object[] vData)
        {
            foreach (object o in vData)
            {
                this.Add(o);
            }
        }
    }

    public static class ListHelperS
    {
        /// <summary>
        /// T needs a public parameterless constructor, since CreateInstance runs outside the try.
        /// The copy is shallow, covers only T's declared properties and skips read-only ones; any
        /// exception returns the partly filled instance.
        /// </summary>
        public static T copyObject<T>(this T obj)
        {
            object objNew = Activator.CreateInstance(typeof(T));
            try
            {
                PropertyInfo[] objProperty = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
                foreach (PropertyInfo oInfo in objProperty)
                {
                    if (oInfo.CanWrite)
                        oInfo.SetValue(objNew, oInfo.GetValue(obj, null), null);
                }
            }
            catch (Exception)
            {
            }

            return (T)objNew;
        }

        /// <summary>
        /// Copies each element as copyObject does. A failure stops the loop and returns the
        /// elements copied so far, and a null list yields an empty list.
        /// </summary>
        public static List<T> copy<T>(this List<T> obj1)
        {
            List<T> objCollection = new List<T>();
            try
            {
                Type objType = typeof(T);
                foreach (T o in obj1)
                {
                    object objNew = Activator.CreateInstance(typeof(T));
                    PropertyInfo[] objProeprty1 = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
                    foreach (PropertyInfo oInfo in objProeprty1)
                    {
                        if (oInfo.CanWrite)
                            oInfo.SetValue(objNew, oInfo.GetValue(o, null), null);
                    }
                    objCollection.Add((T)objNew);
                }
            }
            catch (Exception)
            {
            }

            return objCollection;
        }
    }
}
