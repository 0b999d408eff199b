/*
 * Shows framing options for the view model's framing system type, with three panels for the busy,
 * error and loaded states. A DataContext change moves the PropertyChanged subscription, then
 * refreshes both the panels and the columns. After that, LoadStatus changes drive which panel is
 * visible, and FramingSystemType changes rebuild the grid columns through the factory.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Fentedor.Revit.ComponentModel;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.SystemSelectors.ViewModels;

namespace Fentedor.Revit.SystemSelectors.Views
{
    /// <summary>
    /// Interaction logic for FramingOptionsView.xaml
    /// </summary>
    public partial class FramingOptionsView : UserControl
    {
        private readonly IDataGridColumnFactory<IFentedorFramingSystemTypeInfo> dataGridColumnFactory;

        #region Constructors

        public FramingOptionsView()
        {
            InitializeComponent();

            DataContextChanged += OnDataContextChanged;

            // All three panels start collapsed, so none shows until a DataContext change applies a
            // status.
            FramingOptionsPanelBusyContent.Visibility = Visibility.Collapsed;
            FramingOptionsPanelErrorContent.Visibility = Visibility.Collapsed;
            FramingOptionsPanelContent.Visibility = Visibility.Collapsed;
        }

        public FramingOptionsView(IDataGridColumnFactory<IFentedorFramingSystemTypeInfo> dataGridColumnFactory) : this()
        {
            this.dataGridColumnFactory = dataGridColumnFactory ?? throw new ArgumentNullException(nameof(dataGridColumnFactory));

        }

        #endregion


        #region Public Properties

        public IFramingSystemSelectorViewModel ViewModel
        {
            get { return DataContext as IFramingSystemSelectorViewModel; }
        }

        #endregion


        #region Private Methods

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue is IFramingSystemSelectorViewModel oldValue)
            {
                oldValue.PropertyChanged -= OnViewModelPropertyChanged;
            }

            if (e.NewValue is IFramingSystemSelectorViewModel newValue)
            {
                newValue.PropertyChanged += OnViewModelPropertyChanged;
            }

            // Both refreshes run here because no property change is raised for the swap itself.
            // With a DataContext that isn't a framing view model, they fall back to their
            // defaults.
            OnLoadStatusChanged();
            OnFramingSystemTypeChanged();
        }

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            e.For("LoadStatus", OnLoadStatusChanged);
            e.For("FramingSystemType", OnFramingSystemTypeChanged);
        }

        /// <summary>
        /// Each panel matches one status value: the busy panel for Busy, the error panel for Error
        /// and the content panel for the enum's default value. With no view model, the status
        /// counts as default, so the content panel shows. Any other status leaves all three panels
        /// collapsed.
        /// </summary>
        private void OnLoadStatusChanged()
        {
            var loadStatus = (ViewModel != null) ? ViewModel.LoadStatus : default(global::Fentedor.Revit.Windows.Threading.AsyncStatus);

            FramingOptionsPanelBusyContent.Visibility = (loadStatus == Windows.Threading.AsyncStatus.Busy) ? Visibility.Visible : Visibility.Collapsed;
            FramingOptionsPanelErrorContent.Visibility = (loadStatus == Windows.Threading.AsyncStatus.Error) ? Visibility.Visible : Visibility.Collapsed;
            FramingOptionsPanelContent.Visibility = (loadStatus == default(Windows.Threading.AsyncStatus)) ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Columns are rebuilt on every change of framing system type; the existing ones are cleared first.
        /// </summary>
        private void OnFramingSystemTypeChanged()
        {
            FramingOptionsDataGrid.Columns.Clear();

            // With no view model, or with a type that isn't an IFentedorFramingSystemTypeInfo, the
            // grid is left with no columns.
            if (ViewModel?.FramingSystemType is IFentedorFramingSystemTypeInfo framingSystem)
            {
                dataGridColumnFactory.CreateColumnsFor(framingSystem, FramingOptionsDataGrid).ForEach(FramingOptionsDataGrid.Columns.Add);
            }
        }

        #endregion
    }
}
