using System;
using System.Windows;
using System.Windows.Input;
using DevExpress.Xpf.Editors;

namespace AppControls
{
    /// <summary>A text editor with a search button: the button, or F2 in the editor, raises SearchClicked.</summary>
    public class MySearchEdit : ButtonEdit
    {
        public MySearchEdit()
        {
            var search = new ButtonInfo { GlyphKind = GlyphKind.Search };
            search.Click += (s, e) => RaiseSearchClicked();
            Buttons.Add(search);
            // Hides the editor's own default button, so the search button is the only one.
            AllowDefaultButton = false;
        }

        public event EventHandler<SimpleSearchEditArgs> SearchClicked;

        public void RaiseSearchClicked()
        {
            // A disabled or read-only editor raises nothing, from the button, from F2 or from a
            // direct call.
            if (IsEnabled && !IsReadOnly)
                SearchClicked?.Invoke(this, new SimpleSearchEditArgs());
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // F2 is taken only when the editor itself left the key unhandled.
            if (!e.Handled && e.Key == Key.F2)
            {
                RaiseSearchClicked();
                e.Handled = true;
            }
        }
    }
}
