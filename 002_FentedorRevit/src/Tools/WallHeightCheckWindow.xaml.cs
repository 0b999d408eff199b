using System.Windows;

namespace Fentedor.Revit.Tools
{
    public partial class WallHeightCheckWindow : Window
    {
        public WallHeightCheckWindow()
        {
            // Loads the XAML; AddToProjectButton stays null until this has run.
            InitializeComponent();
        }
    }
}
