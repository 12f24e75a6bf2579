using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;

namespace AppControls
{
    /// <summary>
    /// Marks editors as required (an empty required editor fails its validation) and switches
    /// groups of controls on and off through a resource of the screen.
    /// </summary>
    public static class MyControlManager
    {
        public static readonly DependencyProperty IsRequiredProperty =
            DependencyProperty.RegisterAttached("IsRequired", typeof(bool), typeof(MyControlManager), new PropertyMetadata(false, OnIsRequiredChanged));

        public static bool GetIsRequired(this DependencyObject element)
        {
            return (bool)element.GetValue(IsRequiredProperty);
        }

        public static void SetIsRequired(this DependencyObject element, bool value)
        {
            element.SetValue(IsRequiredProperty, value);
        }

        static void OnIsRequiredChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var edit = d as BaseEdit;
            if (edit == null)
                return;
            edit.Validate -= RequiredEdit_Validate;
            if ((bool)e.NewValue)
                edit.Validate += RequiredEdit_Validate;
            else
                edit.ClearError();
        }

        static void RequiredEdit_Validate(object sender, ValidationEventArgs e)
        {
            if (!e.IsValid)
                return;
            if (e.Value == null || e.Value is string s && string.IsNullOrWhiteSpace(s))
                e.SetError("Required");
        }

        /// <summary>Gives control the keyboard focus once the screen is idle.</summary>
        public static void SetFocus(Control control)
        {
            BaseControl.SetFocus(control);
        }

        /// <summary>The model a control shows (its DataContext).</summary>
        public static object GetModelDataSource(FrameworkElement control)
        {
            return control?.DataContext;
        }

        /// <summary>Sets the resource that the screen's controls bind IsEnabled to.</summary>
        public static void IsEnabled(FrameworkElement root, string resourceKey, bool value)
        {
            root.Resources[resourceKey] = value;
        }
    }
}
