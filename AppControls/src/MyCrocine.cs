using System.Windows.Controls;

namespace AppControls
{
    /// <summary>A read-only value shown on a screen (its Content).</summary>
    public class MyCrocine : Label
    {
    }
}
