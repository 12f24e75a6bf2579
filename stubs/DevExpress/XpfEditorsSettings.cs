// Stand-in for the DevExpress WPF editor settings (namespace DevExpress.Xpf.Editors.Settings), which no
// registry serves. Written from this project's callers only: settings that a grid column or a cell
// takes to choose and format its editor; they hold values and draw nothing.
using System.Globalization;
using System.Windows;
using DevExpress.Internal;
using DevExpress.Xpf.Editors;

namespace DevExpress.Xpf.Editors.Settings
{
    public enum EditSettingsHorizontalAlignment { Default, Left, Right, Center, Stretch }

    public class BaseEditSettings : FrameworkContentElement
    {
        public static readonly DependencyProperty DisplayFormatProperty = Dp.Reg<BaseEditSettings, string>("DisplayFormat");
        public static readonly DependencyProperty HorizontalContentAlignmentProperty = Dp.Reg<BaseEditSettings, EditSettingsHorizontalAlignment>("HorizontalContentAlignment");
        public static readonly DependencyProperty NullTextProperty = Dp.Reg<BaseEditSettings, string>("NullText");
        public static readonly DependencyProperty NullValueProperty = Dp.Reg<BaseEditSettings, object>("NullValue");
        public static readonly DependencyProperty IsTextEditableProperty = Dp.Reg<BaseEditSettings, bool?>("IsTextEditable");

        public string DisplayFormat { get => (string)GetValue(DisplayFormatProperty); set => SetValue(DisplayFormatProperty, value); }
        public EditSettingsHorizontalAlignment HorizontalContentAlignment { get => (EditSettingsHorizontalAlignment)GetValue(HorizontalContentAlignmentProperty); set => SetValue(HorizontalContentAlignmentProperty, value); }
        public string NullText { get => (string)GetValue(NullTextProperty); set => SetValue(NullTextProperty, value); }
        public object NullValue { get => GetValue(NullValueProperty); set => SetValue(NullValueProperty, value); }
        public bool? IsTextEditable { get => (bool?)GetValue(IsTextEditableProperty); set => SetValue(IsTextEditableProperty, value); }
    }

    public class TextEditSettings : BaseEditSettings
    {
        public static readonly DependencyProperty MaskProperty = Dp.Reg<TextEditSettings, string>("Mask");
        public static readonly DependencyProperty MaskTypeProperty = Dp.Reg<TextEditSettings, MaskType>("MaskType");
        public static readonly DependencyProperty MaskUseAsDisplayFormatProperty = Dp.Reg<TextEditSettings, bool>("MaskUseAsDisplayFormat");
        public static readonly DependencyProperty MaskCultureProperty = Dp.Reg<TextEditSettings, CultureInfo>("MaskCulture");

        public string Mask { get => (string)GetValue(MaskProperty); set => SetValue(MaskProperty, value); }
        public MaskType MaskType { get => (MaskType)GetValue(MaskTypeProperty); set => SetValue(MaskTypeProperty, value); }
        public bool MaskUseAsDisplayFormat { get => (bool)GetValue(MaskUseAsDisplayFormatProperty); set => SetValue(MaskUseAsDisplayFormatProperty, value); }
        public CultureInfo MaskCulture { get => (CultureInfo)GetValue(MaskCultureProperty); set => SetValue(MaskCultureProperty, value); }

        public static readonly DependencyProperty MaxLengthProperty = Dp.Reg<TextEditSettings, int>("MaxLength");

        public int MaxLength { get => (int)GetValue(MaxLengthProperty); set => SetValue(MaxLengthProperty, value); }
    }

    /// <summary>
    /// This stub never raises DefaultButtonClick, and the Buttons are never shown, unlike
    /// DevExpress, where clicking the editor's default button raises the event.
    /// </summary>
    public class ButtonEditSettings : TextEditSettings
    {
        public static readonly DependencyProperty AllowDefaultButtonProperty = Dp.Reg<ButtonEditSettings, bool?>("AllowDefaultButton");

        public bool? AllowDefaultButton { get => (bool?)GetValue(AllowDefaultButtonProperty); set => SetValue(AllowDefaultButtonProperty, value); }

        public ButtonInfoCollection Buttons { get; } = new ButtonInfoCollection();

        public event RoutedEventHandler DefaultButtonClick;
    }

    public class PopupBaseEditSettings : ButtonEditSettings
    {
        public static readonly DependencyProperty PopupWidthProperty = Dp.Reg<PopupBaseEditSettings, double>("PopupWidth", double.NaN);

        public double PopupWidth { get => (double)GetValue(PopupWidthProperty); set => SetValue(PopupWidthProperty, value); }
    }

    public class LookUpEditSettingsBase : PopupBaseEditSettings
    {
        public static readonly DependencyProperty ItemsSourceProperty = Dp.Reg<LookUpEditSettingsBase, object>("ItemsSource");
        public static readonly DependencyProperty DisplayMemberProperty = Dp.Reg<LookUpEditSettingsBase, string>("DisplayMember");
        public static readonly DependencyProperty ValueMemberProperty = Dp.Reg<LookUpEditSettingsBase, string>("ValueMember");
        public static readonly DependencyProperty StyleSettingsProperty = Dp.Reg<LookUpEditSettingsBase, BaseEditStyleSettings>("StyleSettings");

        public object ItemsSource { get => GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public string DisplayMember { get => (string)GetValue(DisplayMemberProperty); set => SetValue(DisplayMemberProperty, value); }
        public string ValueMember { get => (string)GetValue(ValueMemberProperty); set => SetValue(ValueMemberProperty, value); }
        public BaseEditStyleSettings StyleSettings { get => (BaseEditStyleSettings)GetValue(StyleSettingsProperty); set => SetValue(StyleSettingsProperty, value); }

        public static readonly DependencyProperty AutoCompleteProperty = Dp.Reg<LookUpEditSettingsBase, bool>("AutoComplete");
        public static readonly DependencyProperty ImmediatePopupProperty = Dp.Reg<LookUpEditSettingsBase, bool>("ImmediatePopup");

        public bool AutoComplete { get => (bool)GetValue(AutoCompleteProperty); set => SetValue(AutoCompleteProperty, value); }
        public bool ImmediatePopup { get => (bool)GetValue(ImmediatePopupProperty); set => SetValue(ImmediatePopupProperty, value); }
    }

    public class ComboBoxEditSettings : LookUpEditSettingsBase
    {
    }

    public class CheckEditSettings : BaseEditSettings
    {
    }
}
