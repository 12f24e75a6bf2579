using System;
using System.Windows.Input;
using Model.Authentication;

namespace BriroRex
{
    /// <summary>
    /// Makes the menu's commands: each opens one screen type through MenuHelper, built with the
    /// constructor arguments given here (for example the report key that picks the variant).
    /// </summary>
    public class MenuCommandGenerator
    {
        private MenuViewModel _MenuViewModel = null;

        public MenuCommandGenerator(MenuViewModel vMenuViewModel)
        {
            _MenuViewModel = vMenuViewModel;
        }

        /// <summary>
        /// vCommandName is the MenuViewModel property that holds the command (MenuSC.IcommandName);
        /// the command's parameter may be the MenuSC of the tile that ran it.
        /// </summary>
        public ICommand GetCommand<TScreen>(string vCommandName, params object[] vArgs)
        {
            return new DelegateCommand((p) =>
            {
                _MenuViewModel.MenuHelper.ShowForm(vCommandName, p as MenuSC, () => Activator.CreateInstance(typeof(TScreen), vArgs));
            }, (p) => { return true; });
        }
    }
}
