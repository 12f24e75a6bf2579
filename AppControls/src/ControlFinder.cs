using System;
using System.ComponentModel;
using System.Windows;

namespace AppControls
{
    /// <summary>Lets code follow changes of a dependency property of a control.</summary>
    public static class ControlFinder
    {
        /// <summary>Calls callback with the old and new value whenever propertyName (of ownerType) changes on element.</summary>
        public static void RegisterForNotification(string propertyName, DependencyObject element, Type ownerType, PropertyChangedCallback callback)
        {
            var descriptor = DependencyPropertyDescriptor.FromName(propertyName, ownerType, element.GetType());
            if (descriptor == null)
                return;
            object old = descriptor.GetValue(element);
            descriptor.AddValueChanged(element, (s, e) =>
            {
                var now = descriptor.GetValue(element);
                var previous = old;
                old = now;
                callback(element, new DependencyPropertyChangedEventArgs(descriptor.DependencyProperty, previous, now));
            });
        }
    }
}
