using System.Windows.Controls;

namespace BriroRex.Controls
{
    /// <summary>
    /// The alert mark in the Container's footers: it carries the text of a waiting chat message as
    /// its tool tip, and an empty text takes the tool tip away.
    /// </summary>
    public class CalloutAlert : ContentControl
    {
        public void SetToolTip(string vText)
        {
            ToolTip = string.IsNullOrEmpty(vText) ? null : vText;
        }
    }
}
