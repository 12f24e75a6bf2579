// Stand-in for the DevExpress WPF rich text editor (namespaces DevExpress.Xpf.RichEdit and
// DevExpress.XtraRichEdit), which no registry serves. Written from this project's callers only
// (KeystoneOptions/113_DigitalContractView): a control that holds the HTML text it is given and the
// view settings the screen sets; no text layout or drawing of its own.
using System.Windows;
using System.Windows.Controls;
using DevExpress.Internal;
using DevExpress.XtraRichEdit;

namespace DevExpress.XtraRichEdit
{
    public enum RichEditViewType { Simple, Draft, PrintLayout }

    public enum RichEditRulerVisibility { Auto, Visible, Hidden }

    public class RulerOptions
    {
        /// <summary>
        /// Only the value is kept here, and no ruler is drawn. In DevExpress's editor, this setting
        /// shows or hides the ruler.
        /// </summary>
        public RichEditRulerVisibility Visibility { get; set; }
    }

    public class RichEditControlOptions
    {
        public RulerOptions VerticalRuler { get; } = new RulerOptions();
        public RulerOptions HorizontalRuler { get; } = new RulerOptions();
    }
}

namespace DevExpress.Xpf.RichEdit
{
    public class RichEditControl : Control
    {
        public static readonly DependencyProperty HtmlTextProperty = Dp.TwoWay<RichEditControl, string>("HtmlText", string.Empty);
        public static readonly DependencyProperty ActiveViewTypeProperty = Dp.Reg<RichEditControl, RichEditViewType>("ActiveViewType", RichEditViewType.PrintLayout);
        public static readonly DependencyProperty ShowBorderProperty = Dp.Reg<RichEditControl, bool>("ShowBorder", true);
        public static readonly DependencyProperty HorizontalScrollBarVisibilityProperty = Dp.Reg<RichEditControl, Visibility>("HorizontalScrollBarVisibility", Visibility.Visible);
        public static readonly DependencyProperty VerticalScrollBarVisibilityProperty = Dp.Reg<RichEditControl, Visibility>("VerticalScrollBarVisibility", Visibility.Visible);

        public string HtmlText { get => (string)GetValue(HtmlTextProperty); set => SetValue(HtmlTextProperty, value ?? string.Empty); }
        public RichEditViewType ActiveViewType { get => (RichEditViewType)GetValue(ActiveViewTypeProperty); set => SetValue(ActiveViewTypeProperty, value); }
        public bool ShowBorder { get => (bool)GetValue(ShowBorderProperty); set => SetValue(ShowBorderProperty, value); }
        public Visibility HorizontalScrollBarVisibility { get => (Visibility)GetValue(HorizontalScrollBarVisibilityProperty); set => SetValue(HorizontalScrollBarVisibilityProperty, value); }
        public Visibility VerticalScrollBarVisibility { get => (Visibility)GetValue(VerticalScrollBarVisibilityProperty); set => SetValue(VerticalScrollBarVisibilityProperty, value); }

        public RichEditControlOptions Options { get; } = new RichEditControlOptions();
    }
}
