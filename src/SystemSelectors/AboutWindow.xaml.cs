using System.Windows;

namespace Fentedor.Revit.SystemSelectors
{
    /// <summary>
    /// Interaction logic for AboutWindow.xaml. The DataContext is an AboutWindowViewModel; the
    /// Close button is the window's cancel button, so it ends the dialog without code here.
    /// </summary>
    public partial class AboutWindow : Window
    {
        public AboutWindow()
        {
            InitializeComponent();
        }
    }
}
