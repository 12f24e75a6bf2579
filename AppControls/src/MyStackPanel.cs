/*
 * A StackPanel that handles Tab itself, moving focus to the next tab-stop control inside it and
 * wrapping to the first one after the last. The KeyDown handler takes the focused control from the
 * panel's focus scope and passes it to NextFocusableChildOrDefault, which walks the panel with
 * LayoutHelper.FindElement and falls back to the first tab-stop control.
 */
using DevExpress.Xpf.Core.Native;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace AppControls
{
    public class MyStackPanel : StackPanel
    {
        public NavigationMode NavigationMode { get; set; }

        public MyStackPanel () : base()
        {
            NavigationMode = NavigationMode.Cycle;
            KeyDown += MyStackPanel_KeyDown;
        }

        /// <summary>
        /// Puts keyboard focus on the first tab-stop Control in the panel, or does nothing if there
        /// is none.
        /// </summary>
        public void Focus()
        {
            var element = FirstFocusableChildOrDefault();
            if (element != null)
                element.Focus();
        }

        Control FirstFocusableChildOrDefault()
        {
            return LayoutHelper.FindElement(this, e => CanFocus(e)) as Control;
        }

        Control NextFocusableChildOrDefault(Control referenceItem)
        {
            if (referenceItem == null)
                return FirstFocusableChildOrDefault();
            Control previous = null;
            // Tracks the last visited element in previous; once the reference control is visited,
            // every later element is tested and the first tab-stop Control matches.
            var element = LayoutHelper.FindElement(this, new Predicate<FrameworkElement>(c =>
            {
                if (previous == referenceItem)
                {
                    if (CanFocus(c))
                        return true;
                    return false;
                }
                previous = c as Control;
                return false;
            })) as Control;
            // No match after the reference, so focus wraps to the first tab-stop control.
            if (element == null)
                return FirstFocusableChildOrDefault();
            return element;
        }

        bool CanFocus(object obj)
        {
            return (obj is Control) && ((Control)obj).IsTabStop;
        }

        /// <summary>
        /// Returns the index of the direct child that is or contains the focused element, or -1.
        /// </summary>
        int FocusedItemIndex()
        {
            var element = FocusManager.GetFocusedElement(this) as DependencyObject;
            if (element == null)
                return -1;
            for (int i = 0; i < this.Children.Count; ++i)
            {
                if (Children[i] == element || LayoutHelper.IsChildElement(Children[i], element))
                    return i;
            }
            return -1;
        }

        private void MyStackPanel_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Tab)
            {
                var fe = FocusManager.GetFocusedElement(FocusManager.GetFocusScope(this)) as Control;
                var nextFocusElement = NextFocusableChildOrDefault(fe);
                if (nextFocusElement != null)
                {
                    var flag = nextFocusElement.Focus();
                    // Handled only when a target exists, so Tab keeps its default behaviour
                    // otherwise.
                    e.Handled = true;
                }
            }
        }
    }
}
