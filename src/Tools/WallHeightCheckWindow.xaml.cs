using System.Windows;

namespace Fentedor.Revit.Tools
{
    public partial class WallHeightCheckWindow : Window
    {
        public WallHeightCheckWindow()
        {
            // Loads the XAML; the DataContext (a WallHeightCheckWindowViewModel) is set by the caller.
            InitializeComponent();
        }
    }
}
