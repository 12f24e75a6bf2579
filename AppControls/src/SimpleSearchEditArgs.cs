using System;

namespace AppControls
{
    /// <summary>The arguments of MySearchEdit.SearchClicked.</summary>
    public class SimpleSearchEditArgs : EventArgs
    {
    }
}
