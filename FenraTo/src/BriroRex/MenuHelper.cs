using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using AppControls;
using FenraTo;
using FenraTo.AuthenticationProxy;
using Model.Authentication;

namespace BriroRex
{
    /// <summary>
    /// Opens the menu's screens in the Container's FormPanel and closes them again. Each screen is
    /// kept under the name of the MenuViewModel command that opened it (MenuSC.IcommandName), so a
    /// second run of the command shows the screen already open.
    /// </summary>
    public class MenuHelper
    {
        private MenuViewModel _MenuViewModel = null;

        /// <summary>The open screens by command name; null until the menu is first shown.</summary>
        public Dictionary<string, UIElement> _FormCollection = null;

        public MenuHelper(MenuViewModel vMenuViewModel)
        {
            _MenuViewModel = vMenuViewModel;
            // The screens report a refresh through MySettings.Audit / AuditFired; the shell sends it
            // to the audit trail (InsertRefreshAudit).
            MySettings.AuditFired = AuditRefresh;
        }

        /// <summary>
        /// Sends the refresh of an open screen to the audit trail as its menu level (the menu entry
        /// its entry sits under) and its menu name. A screen the menu did not open is not audited.
        /// </summary>
        private void AuditRefresh(object sender, RoutedEventArgs e)
        {
            // The view model's helper holds the open screens (a firm change makes a second helper).
            Dictionary<string, UIElement> forms = _MenuViewModel.MenuHelper._FormCollection;
            if (forms == null)
                return;
            string commandName = forms.Where(x => x.Value == sender).Select(x => x.Key).FirstOrDefault();
            MenuSC menu = MySettings.FormCollection.FirstOrDefault(x => commandName != null && x.IcommandName == commandName);
            if (menu == null)
                return;
            MenuSC level = MySettings.FormCollection.FirstOrDefault(x => x.ID == Convert.ToString(menu.ParentID));
            AuthenticationServiceClient proxy = ServiceFactory.CreateAuthenticationClient();
            // Like the server, which swallows its own audit failures, a failed audit does not
            // interrupt the screen.
            proxy.BeginInsertRefreshAudit(level == null ? string.Empty : level.MenuName, menu.MenuName, (result) =>
            {
                try { proxy.EndInsertRefreshAudit(result); }
                catch (Exception) { proxy.Abort(); }
            }, null);
        }

        /// <summary>Called each time the menu slides in.</summary>
        public void Initialize()
        {
            if (_FormCollection == null)
                _FormCollection = new Dictionary<string, UIElement>();
        }

        /// <summary>
        /// Shows the screen of the command vCommandName, making it with vCreateForm the first time,
        /// puts its menu entry first in the recent forms and slides to the details panel.
        /// </summary>
        public void ShowForm(string vCommandName, MenuSC vMenu, Func<object> vCreateForm)
        {
            Initialize();
            UIElement form;
            if (!_FormCollection.TryGetValue(vCommandName, out form))
            {
                form = (UIElement)vCreateForm();
                _FormCollection.Add(vCommandName, form);
                _MenuViewModel._ActiveFormCollection.Add(vCommandName);
            }
            _MenuViewModel._Container.FormPanel.Children.Clear();
            _MenuViewModel._Container.FormPanel.Children.Add(form);

            MenuSC menu = vMenu ?? MySettings.FormCollection.FirstOrDefault(x => x.IcommandName == vCommandName);
            if (menu != null)
            {
                MySettings.RecentFormCollection.Remove(menu);
                MySettings.RecentFormCollection.Insert(0, menu);
            }
            _MenuViewModel.IForward.Execute("Details");

            IBaseControl baseControl = form as IBaseControl;
            if (baseControl != null && baseControl.DefaultFocusableControl != null)
                Application.Current.Dispatcher.BeginInvoke(new Action(() => baseControl.DefaultFocusableControl.Focus()));
        }

        /// <summary>
        /// Back on the menu the open screen keeps its place but loses the keyboard, so its shortcut
        /// keys no longer fire.
        /// </summary>
        public void DisableShotcutKeys()
        {
            Keyboard.ClearFocus();
            _MenuViewModel._Container.MenuContainer.Focus();
        }

        /// <summary>Disposes every open screen and forgets it.</summary>
        public void CloseAllForms()
        {
            // The view model's helper holds the open screens (a firm change makes a second helper).
            Dictionary<string, UIElement> forms = _MenuViewModel.MenuHelper._FormCollection;
            if (forms != null)
            {
                foreach (UIElement form in forms.Values)
                {
                    IDisposable disposable = form as IDisposable;
                    if (disposable != null)
                        disposable.Dispose();
                }
                forms.Clear();
            }
            _MenuViewModel._ActiveFormCollection.Clear();
        }

        /// <summary>Takes the screens out of the Container's FormPanel.</summary>
        public void DisposeContainer()
        {
            _MenuViewModel._Container.FormPanel.Children.Clear();
        }

        /// <summary>Closes the screens and empties the recent forms, which belong to the old firm.</summary>
        public void CloseAllFormsOnFirmChange()
        {
            CloseAllForms();
            MySettings.RecentFormCollection.Clear();
        }

        /// <summary>Leaves the details panel empty.</summary>
        public void SetEmptyPanel()
        {
            DisposeContainer();
        }
    }
}
