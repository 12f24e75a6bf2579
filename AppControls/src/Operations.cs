using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace AppControls
{
    /// <summary>
    /// An entry screen's Add / Edit / Delete / Save / Cancel bar. Add, Edit and Delete run the
    /// screen's function and, when it agrees, put the screen in that state; Save checks ValidateFunc,
    /// then runs SaveFunc, and the screen calls CommitTransaction when the save succeeded or
    /// CancelTransaction when it failed; Cancel runs CancelFunc and drops the pending change.
    /// </summary>
    public class Operations : UserControl
    {
        readonly Dictionary<ButtonType, Button> buttons = new Dictionary<ButtonType, Button>();
        readonly Dictionary<ButtonType, bool> enabled = new Dictionary<ButtonType, bool>();
        /// <summary>
        /// The starting state is Idle, so Save, Save &amp; Print and Cancel start disabled.
        /// </summary>
        FormStates currFormState = FormStates.Idle;

        public Operations()
        {
            var panel = new WrapPanel();
            Content = panel;
            foreach (var type in new[] { ButtonType.Add, ButtonType.Edit, ButtonType.Delete, ButtonType.Save, ButtonType.BtnSaveAndPrint,
                ButtonType.Cancel, ButtonType.Refresh, ButtonType.Search, ButtonType.Freeze, ButtonType.Upload, ButtonType.Info })
            {
                var t = type;
                var b = new Button { Content = Caption(t), Margin = new Thickness(1), MinWidth = 28, Focusable = false };
                b.Click += (s, e) => Run(t);
                buttons[t] = b;
                panel.Children.Add(b);
            }
            Loaded += (s, e) => UpdateButtons();
        }

        static string Caption(ButtonType type)
        {
            // Every other button is captioned with its enum name.
            return type == ButtonType.BtnSaveAndPrint ? "Save & Print" : type.ToString();
        }

        Func<bool> _addFunc;
        public Func<bool> AddFunc { get { return _addFunc; } set { _addFunc = value; UpdateButtons(); } }
        Func<bool> _editFunc;
        public Func<bool> EditFunc { get { return _editFunc; } set { _editFunc = value; UpdateButtons(); } }
        Func<bool> _deleteFunc;
        public Func<bool> DeleteFunc { get { return _deleteFunc; } set { _deleteFunc = value; UpdateButtons(); } }
        Func<bool> _saveFunc;
        public Func<bool> SaveFunc { get { return _saveFunc; } set { _saveFunc = value; UpdateButtons(); } }
        Func<bool> _validateFunc;
        public Func<bool> ValidateFunc { get { return _validateFunc; } set { _validateFunc = value; UpdateButtons(); } }
        Func<bool> _cancelFunc;
        public Func<bool> CancelFunc { get { return _cancelFunc; } set { _cancelFunc = value; UpdateButtons(); } }
        Func<bool> _refreshFunc;
        public Func<bool> RefreshFunc { get { return _refreshFunc; } set { _refreshFunc = value; UpdateButtons(); } }
        Func<bool> _infoFunc;
        Func<bool> _searchFunc;
        public Func<bool> SearchFunc { get { return _searchFunc; } set { _searchFunc = value; UpdateButtons(); } }
        public Func<bool> InfoFunc { get { return _infoFunc; } set { _infoFunc = value; UpdateButtons(); } }

        /// <summary>Form, or Grid when the records are edited in a grid's rows.</summary>
        public CRUDStyle CurrCRUDStyle { get; set; }

        /// <summary>The state before the last change of CurrFormState.</summary>
        public FormStates OldFormState { get; private set; } = FormStates.Idle;

        public FormStates CurrFormState
        {
            get { return currFormState; }
            // OldFormState is updated even when the new state equals the current one. For example,
            // Idle to Add to Idle leaves OldFormState as Add.
            set
            {
                OldFormState = currFormState;
                currFormState = value;
                UpdateButtons();
            }
        }

        /// <summary>
        /// Add, New, Insert, Edit, Update and Delete all count as editing. Every other state counts
        /// as not editing.
        /// </summary>
        bool Editing => currFormState == FormStates.Add || currFormState == FormStates.New || currFormState == FormStates.Insert
            || currFormState == FormStates.Edit || currFormState == FormStates.Update || currFormState == FormStates.Delete;

        /// <summary>
        /// A button disabled here stays disabled in every form state until it is enabled again.
        /// </summary>
        public void SetEnable(ButtonType type, bool isEnabled)
        {
            enabled[type] = isEnabled;
            UpdateButtons();
        }

        /// <summary>The save succeeded: the screen leaves the add / edit / delete state.</summary>
        public void CommitTransaction()
        {
            CurrFormState = FormStates.Idle;
        }

        /// <summary>The change is dropped: the screen leaves the add / edit / delete state.</summary>
        public void CancelTransaction()
        {
            CurrFormState = FormStates.Idle;
        }

        Func<bool> FuncOf(ButtonType type)
        {
            switch (type)
            {
                case ButtonType.Add: return AddFunc;
                case ButtonType.Edit: return EditFunc;
                case ButtonType.Delete: return DeleteFunc;
                // Save & Print runs the same SaveFunc as Save.
                case ButtonType.Save: case ButtonType.BtnSaveAndPrint: return SaveFunc;
                case ButtonType.Cancel: return CancelFunc;
                case ButtonType.Refresh: return RefreshFunc;
                case ButtonType.Info: return InfoFunc;
                case ButtonType.Search: return SearchFunc;
                default: return null;
            }
        }

        void UpdateButtons()
        {
            foreach (var pair in buttons)
            {
                var type = pair.Key;
                // A button shows only when it has a function. Cancel also shows when only SaveFunc
                // is set, so a screen that can save always has a way back.
                bool wired = FuncOf(type) != null || type == ButtonType.Cancel && (SaveFunc != null || CancelFunc != null);
                pair.Value.Visibility = wired ? Visibility.Visible : Visibility.Collapsed;
                bool byState;
                switch (type)
                {
                    // Save, Save & Print and Cancel work only while editing. Add, Edit, Delete,
                    // Refresh and Search work only when not editing, so one change at a time is
                    // open.
                    case ButtonType.Save: case ButtonType.BtnSaveAndPrint: case ButtonType.Cancel: byState = Editing; break;
                    case ButtonType.Add: case ButtonType.Edit: case ButtonType.Delete: case ButtonType.Refresh: case ButtonType.Search: byState = !Editing; break;
                    default: byState = true; break;
                }
                pair.Value.IsEnabled = byState && (!enabled.TryGetValue(type, out var on) || on);
            }
        }

        void Run(ButtonType type)
        {
            switch (type)
            {
                case ButtonType.Add: Enter(AddFunc, FormStates.Add); break;
                case ButtonType.Edit: Enter(EditFunc, FormStates.Edit); break;
                case ButtonType.Delete: Enter(DeleteFunc, FormStates.Delete); break;
                case ButtonType.Save:
                case ButtonType.BtnSaveAndPrint:
                    // A failing ValidateFunc stops the save before SaveFunc runs. Saving never
                    // changes the state here; the screen calls CommitTransaction or
                    // CancelTransaction.
                    if (ValidateFunc != null && !ValidateFunc())
                        return;
                    SaveFunc?.Invoke();
                    break;
                case ButtonType.Cancel:
                    // With no CancelFunc the change is dropped at once. If CancelFunc returns
                    // false, the screen stays in its editing state.
                    if (CancelFunc == null || CancelFunc())
                        CancelTransaction();
                    break;
                default:
                    FuncOf(type)?.Invoke();
                    break;
            }
        }

        /// <summary>
        /// With no function the state is entered at once. If the function returns false, the state
        /// is unchanged.
        /// </summary>
        void Enter(Func<bool> func, FormStates state)
        {
            if (func == null || func())
                CurrFormState = state;
        }

        /// <summary>Runs the button of a shortcut key (Ctrl + A add, E edit, D delete, S save, C cancel); true when one ran.</summary>
        public bool HandleShortcut(KeyEventArgs e)
        {
            // Only Ctrl on its own counts, so other modifier combinations are not handled.
            if (Keyboard.Modifiers != ModifierKeys.Control)
                return false;
            ButtonType type;
            switch (e.Key)
            {
                case Key.A: type = ButtonType.Add; break;
                case Key.E: type = ButtonType.Edit; break;
                case Key.D: type = ButtonType.Delete; break;
                case Key.S: type = ButtonType.Save; break;
                case Key.C: type = ButtonType.Cancel; break;
                default: return false;
            }
            var b = buttons[type];
            // A hidden button, or one disabled by state or SetEnable, does not run from its
            // shortcut either, and the key is reported as not handled.
            if (b.Visibility != Visibility.Visible || !b.IsEnabled)
                return false;
            Run(type);
            return true;
        }
    }
}
