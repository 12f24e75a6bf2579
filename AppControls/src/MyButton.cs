using System;
using System.Windows;
using System.Windows.Controls;

namespace AppControls
{
    /// <summary>A button that runs myButtonFunc when clicked (or when Enter presses it as a screen's default button).</summary>
    public class MyButton : Button
    {
        public static readonly DependencyProperty MyButtonTypeProperty =
            DependencyProperty.Register("MyButtonType", typeof(ActionButtonType), typeof(MyButton), new PropertyMetadata(ActionButtonType.Ok));

        public ActionButtonType MyButtonType
        {
            get { return (ActionButtonType)GetValue(MyButtonTypeProperty); }
            set { SetValue(MyButtonTypeProperty, value); }
        }

        /// <summary>The work the button does; its result says whether it was done.</summary>
        public Func<bool> myButtonFunc;

        protected override void OnClick()
        {
            base.OnClick();
            myButtonFunc?.Invoke();
        }

        /// <summary>Presses the button from code; false when it has no work or is disabled.</summary>
        public bool PerformClick()
        {
            if (!IsEnabled || myButtonFunc == null)
                return false;
            return myButtonFunc();
        }
    }
}
