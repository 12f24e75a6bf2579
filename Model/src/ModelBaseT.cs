using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Model
{
    /// <summary>
    /// Base of the model classes: change notification through SetValue, the NSelect tick that the
    /// selection lists read, and edit begin/commit/cancel over the instance's fields.
    /// </summary>
    public abstract class ModelBase<T> : IModelBase where T : ModelBase<T>
    {
        private object _editCopy;

        public event PropertyChangedEventHandler PropertyChanged;

        public object Metadata { get; set; }

        private bool _NSelect;
        public bool NSelect
        {
            get { return _NSelect; }
            set { SetValue(ref _NSelect, value, "NSelect"); }
        }

        /// <summary>
        /// Stores the value and raises PropertyChanged for the property on every call, an equal value
        /// too: the menu sets MenuCollection = null (null again) so that bindings re-read its getter.
        /// </summary>
        protected void SetValue<TValue>(ref TValue field, TValue value, [CallerMemberName] string propertyName = null)
        {
            field = value;
            OnPropertyChanged(propertyName);
        }

        protected void SetValue<TValue>(ref TValue field, TValue value, Expression<Func<TValue>> property)
        {
            SetValue(ref field, value, ((MemberExpression)property.Body).Member.Name);
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public void BeginEdit()
        {
            _editCopy = MemberwiseClone();
        }

        public void EndEdit()
        {
            _editCopy = null;
        }

        public void CancelEdit()
        {
            if (_editCopy == null)
                return;
            for (Type type = GetType(); type != null && type != typeof(object); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.Name != "_editCopy" && !typeof(Delegate).IsAssignableFrom(field.FieldType))
                        field.SetValue(this, field.GetValue(_editCopy));
                }
            }
            _editCopy = null;
        }

        public virtual string Error
        {
            get { return null; }
        }

        public virtual string this[string columnName]
        {
            get { return null; }
        }
    }
}
