using System.Windows;
using System.Windows.Controls;

namespace AppControls
{
    /// <summary>
    /// Interaction logic for SmokeTrail.xaml
    /// </summary>
    public partial class SmokeTrail : UserControl
    {
        public SmokeTrail()
        {
            // Loads the XAML and assigns LayoutRoot and TrailPath; call before using either.
            InitializeComponent();
        }
    }
}
