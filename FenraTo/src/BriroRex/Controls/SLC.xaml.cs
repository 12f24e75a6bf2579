/*
 * WPF user control whose constructor only loads its XAML-defined content.
 */
using System.Windows.Controls;

namespace BriroRex.Controls
{
    public partial class SLC : UserControl
    {
        public SLC()
        {
            // Named XAML elements stay null until this call completes.
            InitializeComponent();
        }
    }
}
