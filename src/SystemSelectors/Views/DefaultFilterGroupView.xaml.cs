using System.Windows.Controls;

namespace Fentedor.Revit.SystemSelectors.Views
{
    /// <summary>
    /// Interaction logic for DefaultFilterGroupView.xaml. Shows a FilterGroupViewModel's filters,
    /// each through a FilterItemView, and its reset command.
    /// </summary>
    public partial class DefaultFilterGroupView : UserControl
    {
        public DefaultFilterGroupView()
        {
            InitializeComponent();
        }
    }
}
