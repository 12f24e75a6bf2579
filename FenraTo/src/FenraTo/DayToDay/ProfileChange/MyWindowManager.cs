using System.Windows;

namespace FenraTo.DayToDay.ProfileChange
{
    /// <summary>Opens the pop-up windows of the profile-change save (ProfileChange.Validation.cs, Validate).</summary>
    public static class MyWindowManager
    {
        /// <summary>Shows vWindow modally, owned by and centred on the window that holds vOwner.</summary>
        public static bool? ShowDialog(Window vWindow, FrameworkElement vOwner)
        {
            vWindow.Owner = Window.GetWindow(vOwner);
            vWindow.WindowStartupLocation = vWindow.Owner != null ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen;
            return vWindow.ShowDialog();
        }
    }
}
