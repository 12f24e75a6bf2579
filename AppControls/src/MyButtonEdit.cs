using System.Windows.Input;
using DevExpress.Xpf.Editors;

namespace AppControls
{
    /// <summary>A button editor that raises Click when the left mouse button is released on it.</summary>
    public class MyButtonEdit : ButtonEdit
    {
        public event MouseButtonEventHandler Click;

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            if (IsEnabled)
                Click?.Invoke(this, e);
        }
    }
}
