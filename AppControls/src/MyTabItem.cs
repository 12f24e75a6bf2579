using System.Windows;
using DevExpress.Xpf.Ribbon;

namespace AppControls
{
    /// <summary>A tab of a MyBackStage: Content is its caption, TabContent the page it shows.</summary>
    public class MyTabItem : BackstageTabItem
    {
        public static readonly DependencyProperty TabContentProperty =
            DependencyProperty.Register("TabContent", typeof(object), typeof(MyTabItem), new PropertyMetadata(null));

        public object TabContent
        {
            get { return GetValue(TabContentProperty); }
            set { SetValue(TabContentProperty, value); }
        }
    }
}
