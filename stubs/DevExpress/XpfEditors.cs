// Stand-in for the DevExpress WPF editors (namespace DevExpress.Xpf.Editors), which no registry serves.
// Written from this project's callers only: each editor rests on a WPF Control and keeps its value in
// EditValue; list editors pick their item from ItemsSource by ValueMember; no drawing of its own.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using DevExpress.Internal;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Editors.Validation;
using DevExpress.Xpf.Editors.Validation.Native;

namespace DevExpress.Xpf.Editors
{
    public enum EditMode { Standalone, InplaceActive, InplaceInactive }
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, TimeSpan }
    public enum GlyphKind { None, User, Apply, Cancel, DropDown, Down, Edit, Left, Minus, NextPage, Plus, PrevPage, Redo, Refresh, Right, Search, Undo, Up, Regular, Custom }
    public enum PopupCloseMode { Normal, Cancel, Close }

    public delegate void EditValueChangedEventHandler(object sender, EditValueChangedEventArgs e);
    public delegate void ClosePopupEventHandler(object sender, ClosePopupEventArgs e);
    public delegate void SpinEventHandler(object sender, SpinEventArgs e);

    public class EditValueChangedEventArgs : RoutedEventArgs
    {
        public EditValueChangedEventArgs(object oldValue, object newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public object OldValue { get; }
        public object NewValue { get; }
    }

    /// <summary>
    /// Nothing in this stub raises an EditValueChanging event, so setting IsCancel has no effect
    /// here, unlike DevExpress, where a handler that sets it keeps the old EditValue.
    /// </summary>
    public class EditValueChangingEventArgs : EditValueChangedEventArgs
    {
        public EditValueChangingEventArgs(object oldValue, object newValue) : base(oldValue, newValue) { }

        public bool IsCancel { get; set; }
    }

    /// <summary>Raised when an editor checks its value; a handler clears IsValid to refuse it.</summary>
    public class ValidationEventArgs : RoutedEventArgs
    {
        public ValidationEventArgs(object value, CultureInfo culture, UpdateEditorSource updateSource = UpdateEditorSource.DoValidate)
        {
            Value = value;
            Culture = culture;
            UpdateSource = updateSource;
            IsValid = true;
        }

        public UpdateEditorSource UpdateSource { get; }

        public object Value { get; }
        public CultureInfo Culture { get; }
        public bool IsValid { get; set; }
        public object ErrorContent { get; set; }

        public void SetError(object errorContent)
        {
            IsValid = false;
            ErrorContent = errorContent;
        }
    }

    public class ClosePopupEventArgs : RoutedEventArgs
    {
        public ClosePopupEventArgs(PopupCloseMode closeMode, object editValue)
        {
            CloseMode = closeMode;
            EditValue = editValue;
        }

        public PopupCloseMode CloseMode { get; }
        public object EditValue { get; set; }
    }

    public class SpinEventArgs : RoutedEventArgs
    {
        public SpinEventArgs(bool isSpinUp)
        {
            IsSpinUp = isSpinUp;
        }

        public bool IsSpinUp { get; }
    }

    /// <summary>Base of every editor: holds EditValue, raises EditValueChanged and Validate.</summary>
    public class BaseEdit : Control, ISupportDXValidation
    {
        public static readonly DependencyProperty EditValueProperty = Dp.TwoWay<BaseEdit, object>("EditValue", null, (d, e) => ((BaseEdit)d).OnEditValueChanged(e.OldValue, e.NewValue));
        public static readonly DependencyProperty IsReadOnlyProperty = Dp.Reg<BaseEdit, bool>("IsReadOnly");
        public static readonly DependencyProperty EditModeProperty = Dp.Reg<BaseEdit, EditMode>("EditMode");
        public static readonly DependencyProperty NullTextProperty = Dp.Reg<BaseEdit, string>("NullText");
        public static readonly DependencyProperty NullValueProperty = Dp.Reg<BaseEdit, object>("NullValue");
        public static readonly DependencyProperty DisplayFormatStringProperty = Dp.Reg<BaseEdit, string>("DisplayFormatString");
        public static readonly DependencyProperty ShowBorderProperty = Dp.Reg<BaseEdit, bool>("ShowBorder", true);
        /// <summary>
        /// InvalidValueBehavior is only stored and never read in this stub, unlike DevExpress,
        /// where WaitForValidValue keeps focus in an editor until its value passes validation.
        /// </summary>
        public static readonly DependencyProperty InvalidValueBehaviorProperty = Dp.Reg<BaseEdit, InvalidValueBehavior>("InvalidValueBehavior");
        public static readonly DependencyProperty HasValidationErrorProperty = Dp.Reg<BaseEdit, bool>("HasValidationError");
        public static readonly DependencyProperty ValidationErrorProperty = Dp.Reg<BaseEdit, object>("ValidationError");
        public static readonly DependencyProperty ShowEditorButtonsProperty = Dp.Reg<BaseEdit, bool>("ShowEditorButtons", true);
        public static readonly DependencyProperty AllowNullInputProperty = Dp.Reg<BaseEdit, bool>("AllowNullInput", true);

        bool settingValue;

        public object EditValue { get => GetValue(EditValueProperty); set => SetValue(EditValueProperty, value); }
        public bool IsReadOnly { get => (bool)GetValue(IsReadOnlyProperty); set => SetValue(IsReadOnlyProperty, value); }
        public EditMode EditMode { get => (EditMode)GetValue(EditModeProperty); set => SetValue(EditModeProperty, value); }
        public string NullText { get => (string)GetValue(NullTextProperty); set => SetValue(NullTextProperty, value); }
        public object NullValue { get => GetValue(NullValueProperty); set => SetValue(NullValueProperty, value); }
        public string DisplayFormatString { get => (string)GetValue(DisplayFormatStringProperty); set => SetValue(DisplayFormatStringProperty, value); }
        public bool ShowBorder { get => (bool)GetValue(ShowBorderProperty); set => SetValue(ShowBorderProperty, value); }
        public InvalidValueBehavior InvalidValueBehavior { get => (InvalidValueBehavior)GetValue(InvalidValueBehaviorProperty); set => SetValue(InvalidValueBehaviorProperty, value); }
        public bool HasValidationError { get => (bool)GetValue(HasValidationErrorProperty); private set => SetValue(HasValidationErrorProperty, value); }
        public object ValidationError { get => GetValue(ValidationErrorProperty); private set => SetValue(ValidationErrorProperty, value); }
        public bool ShowEditorButtons { get => (bool)GetValue(ShowEditorButtonsProperty); set => SetValue(ShowEditorButtonsProperty, value); }
        public bool AllowNullInput { get => (bool)GetValue(AllowNullInputProperty); set => SetValue(AllowNullInputProperty, value); }

        public event EditValueChangedEventHandler EditValueChanged;
        public event ValidateEventHandler Validate;

        /// <summary>The text that the editor shows for its value.</summary>
        public virtual string DisplayText
        {
            get
            {
                var value = EditValue;
                if (value == null || value == DBNull.Value)
                    return NullText ?? string.Empty;
                if (!string.IsNullOrEmpty(DisplayFormatString) && value is IFormattable f)
                {
                    var format = DisplayFormatString;
                    return format.Contains("{") ? string.Format(format, value) : f.ToString(format, CultureInfo.CurrentCulture);
                }
                return Convert.ToString(value, CultureInfo.CurrentCulture);
            }
        }

        protected virtual void OnEditValueChanged(object oldValue, object newValue)
        {
            // A value set from outside updates the editor's own properties; one that came from
            // them (SetEditValueFromEditor) does not loop back. Both raise EditValueChanged.
            if (!settingValue)
            {
                settingValue = true;
                try
                {
                    SyncFromEditValue(newValue);
                }
                finally
                {
                    settingValue = false;
                }
            }
            EditValueChanged?.Invoke(this, new EditValueChangedEventArgs(oldValue, newValue));
        }

        /// <summary>Lets a derived editor bring its own properties in line with a new EditValue.</summary>
        protected virtual void SyncFromEditValue(object newValue) { }

        /// <summary>Sets EditValue from one of the editor's own properties without looping back.</summary>
        protected void SetEditValueFromEditor(object value)
        {
            if (settingValue)
                return;
            settingValue = true;
            try
            {
                EditValue = value;
            }
            finally
            {
                settingValue = false;
            }
        }

        /// <summary>Raises Validate with the current value; true when no handler refused it.</summary>
        public bool DoValidate()
        {
            return DoValidate(UpdateEditorSource.DoValidate);
        }

        bool DoValidate(UpdateEditorSource source)
        {
            var args = new ValidationEventArgs(EditValue, CultureInfo.CurrentCulture, source);
            Validate?.Invoke(this, args);
            HasValidationError = !args.IsValid;
            ValidationError = args.IsValid ? null : args.ErrorContent;
            return args.IsValid;
        }

        protected override void OnLostKeyboardFocus(System.Windows.Input.KeyboardFocusChangedEventArgs e)
        {
            base.OnLostKeyboardFocus(e);
            if (!IsKeyboardFocusWithin)
                DoValidate(UpdateEditorSource.LostFocus);
        }

        public void ClearError()
        {
            HasValidationError = false;
            ValidationError = null;
        }
    }

    /// <summary>Base of the text editors: Text follows EditValue, with masks for what may be typed.</summary>
    public class TextEditBase : BaseEdit
    {
        public static readonly DependencyProperty TextProperty = Dp.TwoWay<TextEditBase, string>("Text", null, (d, e) => ((TextEditBase)d).OnTextChanged((string)e.NewValue));
        public static readonly DependencyProperty MaskTypeProperty = Dp.Reg<TextEditBase, MaskType>("MaskType");
        public static readonly DependencyProperty MaskProperty = Dp.Reg<TextEditBase, string>("Mask");
        public static readonly DependencyProperty MaskUseAsDisplayFormatProperty = Dp.Reg<TextEditBase, bool>("MaskUseAsDisplayFormat");
        public static readonly DependencyProperty MaskCultureProperty = Dp.Reg<TextEditBase, CultureInfo>("MaskCulture");
        public static readonly DependencyProperty CharacterCasingProperty = Dp.Reg<TextEditBase, CharacterCasing>("CharacterCasing");
        public static readonly DependencyProperty MaxLengthProperty = Dp.Reg<TextEditBase, int>("MaxLength");

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public MaskType MaskType { get => (MaskType)GetValue(MaskTypeProperty); set => SetValue(MaskTypeProperty, value); }
        public string Mask { get => (string)GetValue(MaskProperty); set => SetValue(MaskProperty, value); }
        public bool MaskUseAsDisplayFormat { get => (bool)GetValue(MaskUseAsDisplayFormatProperty); set => SetValue(MaskUseAsDisplayFormatProperty, value); }
        public CultureInfo MaskCulture { get => (CultureInfo)GetValue(MaskCultureProperty); set => SetValue(MaskCultureProperty, value); }
        public CharacterCasing CharacterCasing { get => (CharacterCasing)GetValue(CharacterCasingProperty); set => SetValue(CharacterCasingProperty, value); }
        public int MaxLength { get => (int)GetValue(MaxLengthProperty); set => SetValue(MaxLengthProperty, value); }

        public int SelectionStart { get; set; }
        public int CaretIndex { get; set; }
        public int SelectionLength { get; set; }

        public event SpinEventHandler Spin;

        /// <summary>The Up and Down keys spin the value (raising Spin).</summary>
        protected override void OnKeyDown(System.Windows.Input.KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled && !IsReadOnly && (e.Key == System.Windows.Input.Key.Up || e.Key == System.Windows.Input.Key.Down))
                Spin?.Invoke(this, new SpinEventArgs(e.Key == System.Windows.Input.Key.Up));
        }

        /// <summary>The selected part of Text; setting it replaces that part.</summary>
        public string SelectedText
        {
            get
            {
                var text = Text ?? string.Empty;
                int start = Math.Min(SelectionStart, text.Length);
                return text.Substring(start, Math.Min(SelectionLength, text.Length - start));
            }
            set
            {
                var text = Text ?? string.Empty;
                int start = Math.Min(SelectionStart, text.Length);
                int length = Math.Min(SelectionLength, text.Length - start);
                Text = text.Substring(0, start) + (value ?? string.Empty) + text.Substring(start + length);
                SelectionLength = (value ?? string.Empty).Length;
            }
        }

        public void Clear()
        {
            EditValue = null;
            Text = null;
        }

        public override string DisplayText
        {
            get
            {
                if (MaskUseAsDisplayFormat && !string.IsNullOrEmpty(Mask) && EditValue is IFormattable f)
                    return f.ToString(Mask, MaskCulture ?? CultureInfo.CurrentCulture);
                return base.DisplayText;
            }
        }

        protected virtual void OnTextChanged(string text)
        {
            if (CharacterCasing == CharacterCasing.Upper && text != null && text != text.ToUpperInvariant())
            {
                Text = text.ToUpperInvariant();
                return;
            }
            if (CharacterCasing == CharacterCasing.Lower && text != null && text != text.ToLowerInvariant())
            {
                Text = text.ToLowerInvariant();
                return;
            }
            SetEditValueFromEditor(ParseText(text));
        }

        /// <summary>Turns typed text into the value kept in EditValue (numbers for a numeric mask).</summary>
        protected virtual object ParseText(string text)
        {
            if (MaskType == MaskType.Numeric && !string.IsNullOrWhiteSpace(text)
                && decimal.TryParse(text, NumberStyles.Any, MaskCulture ?? CultureInfo.CurrentCulture, out var number))
                return number;
            return text;
        }

        protected override void SyncFromEditValue(object newValue)
        {
            Text = newValue == null || newValue == DBNull.Value ? null : DisplayText;
        }



    }

    public class TextEdit : TextEditBase
    {
    }

    public class PasswordBoxEdit : TextEditBase
    {
        public static readonly DependencyProperty PasswordProperty = Dp.TwoWay<PasswordBoxEdit, string>("Password", null, (d, e) => ((PasswordBoxEdit)d).SetEditValueFromEditor(e.NewValue));

        public string Password { get => (string)GetValue(PasswordProperty); set => SetValue(PasswordProperty, value); }

        protected override void SyncFromEditValue(object newValue)
        {
            Password = newValue as string;
        }
    }

    /// <summary>A text editor with buttons beside the text.</summary>
    [ContentProperty("Buttons")]
    public class ButtonEdit : TextEdit
    {
        public static readonly DependencyProperty AllowDefaultButtonProperty = Dp.Reg<ButtonEdit, bool>("AllowDefaultButton", true);
        public static readonly DependencyProperty IsTextEditableProperty = Dp.Reg<ButtonEdit, bool>("IsTextEditable", true);
        public static readonly DependencyProperty ShowTextProperty = Dp.Reg<ButtonEdit, bool>("ShowText", true);

        public bool AllowDefaultButton { get => (bool)GetValue(AllowDefaultButtonProperty); set => SetValue(AllowDefaultButtonProperty, value); }
        public bool IsTextEditable { get => (bool)GetValue(IsTextEditableProperty); set => SetValue(IsTextEditableProperty, value); }
        public bool ShowText { get => (bool)GetValue(ShowTextProperty); set => SetValue(ShowTextProperty, value); }

        public ButtonInfoCollection Buttons { get; } = new ButtonInfoCollection();

        public event RoutedEventHandler DefaultButtonClick;

        /// <summary>Raises DefaultButtonClick, as a click on the default button does.</summary>
        protected void RaiseDefaultButtonClick()
        {
            DefaultButtonClick?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class ButtonInfoCollection : ObservableCollection<ButtonInfoBase>
    {
    }

    public class ButtonInfoBase : FrameworkContentElement
    {
    }

    /// <summary>One button of a ButtonEdit; Click is raised when it is pressed.</summary>
    public class ButtonInfo : ButtonInfoBase
    {
        public static readonly DependencyProperty ContentProperty = Dp.Reg<ButtonInfo, object>("Content");
        public static readonly DependencyProperty ContentTemplateProperty = Dp.Reg<ButtonInfo, DataTemplate>("ContentTemplate");
        public static readonly DependencyProperty GlyphKindProperty = Dp.Reg<ButtonInfo, GlyphKind>("GlyphKind");
        public static readonly DependencyProperty VisibilityProperty = Dp.Reg<ButtonInfo, Visibility>("Visibility");

        public object Content { get => GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
        public DataTemplate ContentTemplate { get => (DataTemplate)GetValue(ContentTemplateProperty); set => SetValue(ContentTemplateProperty, value); }
        public GlyphKind GlyphKind { get => (GlyphKind)GetValue(GlyphKindProperty); set => SetValue(GlyphKindProperty, value); }
        public Visibility Visibility { get => (Visibility)GetValue(VisibilityProperty); set => SetValue(VisibilityProperty, value); }

        /// <summary>
        /// Click is never raised in this stub, unlike DevExpress, which raises it when the button
        /// is pressed.
        /// </summary>
        public event RoutedEventHandler Click;
    }

    /// <summary>An editor with a drop-down; PopupOpened and PopupClosed follow IsPopupOpen.</summary>
    public class PopupBaseEdit : ButtonEdit
    {
        public static readonly DependencyProperty IsPopupOpenProperty = Dp.TwoWay<PopupBaseEdit, bool>("IsPopupOpen", false, (d, e) => ((PopupBaseEdit)d).OnIsPopupOpenChanged((bool)e.NewValue));
        public static readonly DependencyProperty PopupMaxWidthProperty = Dp.Reg<PopupBaseEdit, double>("PopupMaxWidth", double.PositiveInfinity);
        public static readonly DependencyProperty PopupWidthProperty = Dp.Reg<PopupBaseEdit, double>("PopupWidth", double.NaN);
        public static readonly DependencyProperty PopupMaxHeightProperty = Dp.Reg<PopupBaseEdit, double>("PopupMaxHeight", double.PositiveInfinity);
        public static readonly DependencyProperty PopupContentTemplateProperty = Dp.Reg<PopupBaseEdit, FrameworkTemplate>("PopupContentTemplate");
        public static readonly DependencyProperty ClosePopupOnMouseWheelProperty = Dp.Reg<PopupBaseEdit, bool>("ClosePopupOnMouseWheel");

        public bool IsPopupOpen { get => (bool)GetValue(IsPopupOpenProperty); set => SetValue(IsPopupOpenProperty, value); }
        public double PopupMaxWidth { get => (double)GetValue(PopupMaxWidthProperty); set => SetValue(PopupMaxWidthProperty, value); }
        public double PopupWidth { get => (double)GetValue(PopupWidthProperty); set => SetValue(PopupWidthProperty, value); }
        public double PopupMaxHeight { get => (double)GetValue(PopupMaxHeightProperty); set => SetValue(PopupMaxHeightProperty, value); }
        /// <summary>What the drop-down shows: a control template, or a data template of the items.</summary>
        public FrameworkTemplate PopupContentTemplate { get => (FrameworkTemplate)GetValue(PopupContentTemplateProperty); set => SetValue(PopupContentTemplateProperty, value); }
        public bool ClosePopupOnMouseWheel { get => (bool)GetValue(ClosePopupOnMouseWheelProperty); set => SetValue(ClosePopupOnMouseWheelProperty, value); }

        public event RoutedEventHandler PopupOpened;
        public event ClosePopupEventHandler PopupClosed;

        public void ShowPopup()
        {
            IsPopupOpen = true;
        }

        public void ClosePopup()
        {
            IsPopupOpen = false;
        }


        protected virtual void OnIsPopupOpenChanged(bool open)
        {
            if (open)
                PopupOpened?.Invoke(this, new RoutedEventArgs());
            else
                PopupClosed?.Invoke(this, new ClosePopupEventArgs(PopupCloseMode.Normal, EditValue));
        }
    }

    public class MemoEdit : PopupBaseEdit
    {
    }

    public class ComboBoxEditItem : ContentControl
    {
    }

    /// <summary>
    /// A list editor: the selected item of ItemsSource gives EditValue through ValueMember, and
    /// DisplayMember gives the text shown.
    /// </summary>
    public class LookUpEditBase : PopupBaseEdit
    {
        public static readonly DependencyProperty ItemsSourceProperty = Dp.Reg<LookUpEditBase, object>("ItemsSource", null, (d, e) => ((LookUpEditBase)d).OnItemsSourceChanged());
        public static readonly DependencyProperty DisplayMemberProperty = Dp.Reg<LookUpEditBase, string>("DisplayMember");
        public static readonly DependencyProperty ValueMemberProperty = Dp.Reg<LookUpEditBase, string>("ValueMember");
        public static readonly DependencyProperty SelectedIndexProperty = Dp.TwoWay<LookUpEditBase, int>("SelectedIndex", -1, (d, e) => ((LookUpEditBase)d).OnSelectedIndexChanged((int)e.NewValue));
        public static readonly DependencyProperty SelectedItemProperty = Dp.TwoWay<LookUpEditBase, object>("SelectedItem", null, (d, e) => ((LookUpEditBase)d).OnSelectedItemChanged(e.NewValue));
        public static readonly DependencyProperty ItemTemplateProperty = Dp.Reg<LookUpEditBase, DataTemplate>("ItemTemplate");
        public static readonly DependencyProperty StyleSettingsProperty = Dp.Reg<LookUpEditBase, BaseEditStyleSettings>("StyleSettings");
        public static readonly DependencyProperty SeparatorStringProperty = Dp.Reg<LookUpEditBase, string>("SeparatorString", ", ");
        public static readonly DependencyProperty AutoCompleteProperty = Dp.Reg<LookUpEditBase, bool>("AutoComplete");
        public static readonly DependencyProperty ImmediatePopupProperty = Dp.Reg<LookUpEditBase, bool>("ImmediatePopup");

        readonly ObservableCollection<object> items = new ObservableCollection<object>();
        bool selecting;

        public object ItemsSource { get => GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public string DisplayMember { get => (string)GetValue(DisplayMemberProperty); set => SetValue(DisplayMemberProperty, value); }
        public string ValueMember { get => (string)GetValue(ValueMemberProperty); set => SetValue(ValueMemberProperty, value); }
        public int SelectedIndex { get => (int)GetValue(SelectedIndexProperty); set => SetValue(SelectedIndexProperty, value); }
        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
        public DataTemplate ItemTemplate { get => (DataTemplate)GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }
        public BaseEditStyleSettings StyleSettings { get => (BaseEditStyleSettings)GetValue(StyleSettingsProperty); set => SetValue(StyleSettingsProperty, value); }
        public string SeparatorString { get => (string)GetValue(SeparatorStringProperty); set => SetValue(SeparatorStringProperty, value); }
        public bool AutoComplete { get => (bool)GetValue(AutoCompleteProperty); set => SetValue(AutoCompleteProperty, value); }
        public bool ImmediatePopup { get => (bool)GetValue(ImmediatePopupProperty); set => SetValue(ImmediatePopupProperty, value); }

        /// <summary>Items added in XAML or code, used when no ItemsSource is set.</summary>
        public ObservableCollection<object> Items => items;

        public event RoutedEventHandler SelectedIndexChanged;

        /// <summary>The items chosen when the editor allows several (checked style settings).</summary>
        public ObservableCollection<object> SelectedItems { get; } = new ObservableCollection<object>();

        /// <summary>The selected item (the object of ItemsSource, not its ValueMember).</summary>
        public object SelectedItemValue => SelectedItem;

        /// <summary>Chooses every item of the list.</summary>
        public void SelectAllItems()
        {
            SelectedItems.Clear();
            var values = new System.Collections.Generic.List<object>();
            foreach (var item in ItemList)
            {
                SelectedItems.Add(item);
                values.Add(GetItemValue(item));
            }
            SetEditValueFromEditor(values);
            Text = string.Join(SeparatorString ?? ", ", SelectedItems.Select(GetDisplayText));
        }

        /// <summary>The DisplayMember value of the item at index.</summary>
        public object GetDisplayValue(int index)
        {
            var list = ItemList;
            return index >= 0 && index < list.Count ? GetMemberValue(list[index], DisplayMember) : null;
        }

        /// <summary>The list the editor chooses from: ItemsSource, or Items when none is set.</summary>
        protected IList ItemList
        {
            get
            {
                var source = ItemsSource;
                if (source == null)
                    return items;
                if (source is IList list)
                    return list;
                if (source is IListSource listSource)
                    return listSource.GetList();
                var copy = new ArrayList();
                if (source is IEnumerable enumerable)
                    foreach (var item in enumerable)
                        copy.Add(item);
                return copy;
            }
        }

        /// <summary>The value of member (a property or DataRowView column) of item; the item itself when member is empty.</summary>
        public static object GetMemberValue(object item, string member)
        {
            if (item == null || string.IsNullOrEmpty(member))
                return item;
            if (item is System.Data.DataRowView row)
                return row.Row.Table.Columns.Contains(member) ? row[member] : null;
            var property = TypeDescriptor.GetProperties(item).Find(member, true);
            return property?.GetValue(item);
        }

        public object GetItemValue(object item)
        {
            return GetMemberValue(item, ValueMember);
        }

        public string GetDisplayText(object item)
        {
            return Convert.ToString(GetMemberValue(item, DisplayMember), CultureInfo.CurrentCulture);
        }

        public override string DisplayText => SelectedItem != null ? GetDisplayText(SelectedItem) : base.DisplayText;

        /// <summary>Finds the item whose value equals value; -1 when none does.</summary>
        public int FindIndexByValue(object value)
        {
            var list = ItemList;
            for (int i = 0; i < list.Count; i++)
            {
                if (Equals(GetItemValue(list[i]), value))
                    return i;
            }
            return -1;
        }


        void Select(int index, object item, object value)
        {
            if (selecting)
                return;
            selecting = true;
            try
            {
                int old = SelectedIndex;
                SelectedIndex = index;
                SelectedItem = item;
                SetEditValueFromEditor(value);
                Text = item == null ? null : GetDisplayText(item);
                if (old != index)
                    SelectedIndexChanged?.Invoke(this, new RoutedEventArgs());
            }
            finally
            {
                selecting = false;
            }
        }

        void OnSelectedIndexChanged(int index)
        {
            if (selecting)
                return;
            var list = ItemList;
            var item = index >= 0 && index < list.Count ? list[index] : null;
            Select(item == null ? -1 : index, item, item == null ? null : GetItemValue(item));
        }

        void OnSelectedItemChanged(object item)
        {
            if (selecting)
                return;
            int index = item == null ? -1 : ItemList.IndexOf(item);
            Select(index, index < 0 ? null : item, index < 0 ? null : GetItemValue(item));
        }

        /// <summary>Whether several items may be chosen (checked or multi-select style settings).</summary>
        bool IsMultiSelect => StyleSettings is CheckedComboBoxStyleSettings || StyleSettings is DevExpress.Xpf.Grid.LookUp.MultiSelectLookUpEditStyleSettings;

        protected override void SyncFromEditValue(object newValue)
        {
            if (selecting)
                return;
            if (IsMultiSelect && newValue is IEnumerable values && !(newValue is string))
            {
                // Several values: the items holding them become SelectedItems.
                var wanted = values.Cast<object>().ToList();
                SelectedItems.Clear();
                foreach (var item in ItemList)
                    if (wanted.Contains(GetItemValue(item)))
                        SelectedItems.Add(item);
                Text = string.Join(SeparatorString ?? ", ", SelectedItems.Select(GetDisplayText));
                return;
            }
            if (newValue == null)
                SelectedItems.Clear();
            int index = newValue == null ? -1 : FindIndexByValue(newValue);
            selecting = true;
            try
            {
                int old = SelectedIndex;
                SelectedIndex = index;
                SelectedItem = index < 0 ? null : ItemList[index];
                Text = index < 0 ? Convert.ToString(newValue, CultureInfo.CurrentCulture) : GetDisplayText(SelectedItem);
                if (old != index)
                    SelectedIndexChanged?.Invoke(this, new RoutedEventArgs());
            }
            finally
            {
                selecting = false;
            }
        }

        protected override object ParseText(string text)
        {
            return EditValue;
        }

        void OnItemsSourceChanged()
        {
            if (EditValue != null)
                SyncFromEditValue(EditValue);
        }
    }

    [ContentProperty("Items")]
    public class ComboBoxEdit : LookUpEditBase
    {
    }

    /// <summary>Base of the style settings a list editor takes (single or checked selection).</summary>
    public class BaseEditStyleSettings : DependencyObject
    {
    }

    public class CheckedComboBoxStyleSettings : BaseEditStyleSettings
    {
    }

    /// <summary>A date editor: DateTime follows EditValue, within MinValue and MaxValue.</summary>
    public class DateEdit : PopupBaseEdit
    {
        public static readonly DependencyProperty DateTimeProperty = Dp.TwoWay<DateEdit, DateTime>("DateTime", DateTime.MinValue, (d, e) => ((DateEdit)d).SetEditValueFromEditor(e.NewValue));
        public static readonly DependencyProperty MinValueProperty = Dp.Reg<DateEdit, DateTime?>("MinValue");
        public static readonly DependencyProperty MaxValueProperty = Dp.Reg<DateEdit, DateTime?>("MaxValue");
        public static readonly DependencyProperty ShowTodayProperty = Dp.Reg<DateEdit, bool>("ShowToday", true);
        public static readonly DependencyProperty DropDownButtonGlyphProperty = Dp.Reg<DateEdit, ImageSource>("DropDownButtonGlyph");
        public static readonly DependencyProperty SelectOnMouseUpProperty = Dp.Reg<DateEdit, bool>("SelectOnMouseUp");

        public DateTime DateTime { get => (DateTime)GetValue(DateTimeProperty); set => SetValue(DateTimeProperty, value); }
        public DateTime? MinValue { get => (DateTime?)GetValue(MinValueProperty); set => SetValue(MinValueProperty, value); }
        public DateTime? MaxValue { get => (DateTime?)GetValue(MaxValueProperty); set => SetValue(MaxValueProperty, value); }
        public bool ShowToday { get => (bool)GetValue(ShowTodayProperty); set => SetValue(ShowTodayProperty, value); }
        public ImageSource DropDownButtonGlyph { get => (ImageSource)GetValue(DropDownButtonGlyphProperty); set => SetValue(DropDownButtonGlyphProperty, value); }
        public bool SelectOnMouseUp { get => (bool)GetValue(SelectOnMouseUpProperty); set => SetValue(SelectOnMouseUpProperty, value); }

        /// <summary>Text replacements applied to what is typed before it is read as a date.</summary>
        public ObservableCollection<MaskReplacement> MaskReplacements { get; } = new ObservableCollection<MaskReplacement>();

        protected override void SyncFromEditValue(object newValue)
        {
            if (newValue is DateTime date)
                DateTime = date;
            else if (newValue is string s && System.DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out var parsed))
                DateTime = parsed;
            else if (newValue == null)
                DateTime = DateTime.MinValue;
            base.SyncFromEditValue(newValue);
        }

        protected override object ParseText(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return null;
            foreach (var r in MaskReplacements)
                if (!string.IsNullOrEmpty(r.From))
                    text = text.Replace(r.From, r.To ?? string.Empty);
            var culture = MaskCulture ?? CultureInfo.CurrentCulture;
            if (!string.IsNullOrEmpty(Mask) && System.DateTime.TryParseExact(text, Mask, culture, DateTimeStyles.None, out var exact))
                return exact;
            return System.DateTime.TryParse(text, culture, DateTimeStyles.None, out var date) ? date : EditValue;
        }
    }

    /// <summary>Replaces From with To in typed text.</summary>
    public class MaskReplacement : DependencyObject
    {
        public static readonly DependencyProperty FromProperty = Dp.Reg<MaskReplacement, string>("From");
        public static readonly DependencyProperty ToProperty = Dp.Reg<MaskReplacement, string>("To");

        public string From { get => (string)GetValue(FromProperty); set => SetValue(FromProperty, value); }
        public string To { get => (string)GetValue(ToProperty); set => SetValue(ToProperty, value); }
    }

    /// <summary>A number editor: Value follows EditValue and stays within MinValue and MaxValue.</summary>
    public class SpinEdit : TextEdit
    {
        public static readonly DependencyProperty ValueProperty = Dp.TwoWay<SpinEdit, decimal>("Value", 0m, (d, e) => ((SpinEdit)d).SetEditValueFromEditor(e.NewValue));
        public static readonly DependencyProperty MinValueProperty = Dp.Reg<SpinEdit, decimal?>("MinValue");
        public static readonly DependencyProperty MaxValueProperty = Dp.Reg<SpinEdit, decimal?>("MaxValue");
        public static readonly DependencyProperty IsFloatValueProperty = Dp.Reg<SpinEdit, bool>("IsFloatValue", true);

        public decimal Value { get => (decimal)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }
        public decimal? MinValue { get => (decimal?)GetValue(MinValueProperty); set => SetValue(MinValueProperty, value); }
        public decimal? MaxValue { get => (decimal?)GetValue(MaxValueProperty); set => SetValue(MaxValueProperty, value); }
        public bool IsFloatValue { get => (bool)GetValue(IsFloatValueProperty); set => SetValue(IsFloatValueProperty, value); }

        protected override void SyncFromEditValue(object newValue)
        {
            if (newValue != null && newValue != DBNull.Value)
            {
                decimal v;
                if (decimal.TryParse(Convert.ToString(newValue, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out v))
                    Value = Clamp(v);
            }
            base.SyncFromEditValue(newValue);
        }

        decimal Clamp(decimal v)
        {
            if (!IsFloatValue)
                v = Math.Round(v);
            if (MinValue.HasValue && v < MinValue.Value)
                v = MinValue.Value;
            if (MaxValue.HasValue && v > MaxValue.Value)
                v = MaxValue.Value;
            return v;
        }


    }

    /// <summary>A check box: IsChecked follows EditValue and raises Checked / Unchecked.</summary>
    [ContentProperty("Content")]
    public class CheckEdit : BaseEdit
    {
        public static readonly DependencyProperty IsCheckedProperty = Dp.TwoWay<CheckEdit, bool?>("IsChecked", false, (d, e) => ((CheckEdit)d).OnIsCheckedChanged((bool?)e.NewValue));
        public static readonly DependencyProperty ContentProperty = Dp.Reg<CheckEdit, object>("Content");

        public bool? IsChecked { get => (bool?)GetValue(IsCheckedProperty); set => SetValue(IsCheckedProperty, value); }
        public object Content { get => GetValue(ContentProperty); set => SetValue(ContentProperty, value); }

        public event RoutedEventHandler Checked;
        public event RoutedEventHandler Unchecked;

        void OnIsCheckedChanged(bool? value)
        {
            SetEditValueFromEditor(value);
            if (value == true)
                Checked?.Invoke(this, new RoutedEventArgs());
            else if (value == false)
                Unchecked?.Invoke(this, new RoutedEventArgs());
        }

        protected override void SyncFromEditValue(object newValue)
        {
            bool? value = newValue == null || newValue == DBNull.Value ? (bool?)null : Convert.ToBoolean(newValue, CultureInfo.InvariantCulture);
            if (IsChecked != value)
                IsChecked = value;
        }

        protected override void OnMouseLeftButtonUp(System.Windows.Input.MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            if (!IsReadOnly && IsEnabled)
                IsChecked = IsChecked != true;
        }
    }

    public class ProgressBarEdit : BaseEdit
    {
    }
}

namespace DevExpress.Xpf.Editors.Validation
{
    public delegate void ValidateEventHandler(object sender, ValidationEventArgs e);

    public enum InvalidValueBehavior { AllowLeaveEditor, WaitForValidValue }

    /// <summary>An editor that checks its own value.</summary>
    public interface ISupportDXValidation
    {
        bool HasValidationError { get; }
    }
}

namespace DevExpress.Xpf.Editors.Validation.Native
{
    /// <summary>What made an editor check its value.</summary>
    public enum UpdateEditorSource { DoValidate, EditValueChanging, EditValueChanged, EditValue, ValueChanging, LostFocus, ExplicitSave, TextInput, Enter }
}
