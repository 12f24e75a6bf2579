// Stand-in for the DevExpress WPF libraries, which no registry serves: a helper of this stand-in
// that registers its dependency properties in one line each.
using System.Windows;

namespace DevExpress.Internal
{
    internal static class Dp
    {
        public static DependencyProperty Reg<TOwner, T>(string name, T defaultValue = default(T), PropertyChangedCallback changed = null)
        {
            return DependencyProperty.Register(name, typeof(T), typeof(TOwner), new FrameworkPropertyMetadata(defaultValue, changed));
        }

        public static DependencyProperty TwoWay<TOwner, T>(string name, T defaultValue = default(T), PropertyChangedCallback changed = null)
        {
            return DependencyProperty.Register(name, typeof(T), typeof(TOwner),
                new FrameworkPropertyMetadata(defaultValue, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, changed));
        }
    }
}
