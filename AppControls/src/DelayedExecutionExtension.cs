using System;
using System.Windows;
using System.Windows.Threading;

namespace AppControls
{
    /// <summary>Runs work once the element's dispatcher has finished laying out what is pending.</summary>
    public static class DelayedExecutionExtension
    {
        public static void DelayedExecute(this FrameworkElement element, Action action)
        {
            element.Dispatcher.BeginInvoke(action, DispatcherPriority.Loaded);
        }
    }
}
