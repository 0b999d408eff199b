using System.Windows.Controls;

namespace Fentedor.Revit.SystemSelectors.Views
{
    /// <summary>
    /// Interaction logic for DefaultFrameFilterView.xaml. Shows an
    /// IFramingSystemSelectorViewModel's framing filters, each through a FilterItemView, and its
    /// reset command.
    /// </summary>
    public partial class DefaultFrameFilterView : UserControl
    {
        public DefaultFrameFilterView()
        {
            InitializeComponent();
        }
    }
}
