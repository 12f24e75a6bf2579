using System.Windows.Controls;

namespace AppControls
{
    /// <summary>The context menu of an editor.</summary>
    public class CustomContextMenu : ContextMenu
    {
    }
}
