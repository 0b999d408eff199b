/*
 * Shows system results in a data grid whose columns come from a factory, and raises SystemClicked
 * with the row's system when a row is clicked. The columns are created once, the first time the
 * view model holds a SystemType that is an IFentedorSystemTypeInfo. That check runs on a
 * DataContext change or on a SystemType property change.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Fentedor.Revit.ComponentModel;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.SystemSelectors.ViewModels;
using Fentedor.Revit.Windows.Controls;

namespace Fentedor.Revit.SystemSelectors.Views
{
    /// <summary>
    /// Interaction logic for DefaultSystemSelectorResultsView.xaml
    /// </summary>
    public partial class DefaultSystemSelectorResultsView : UserControl, ISystemSelectorResultsView
    {
        private readonly IDataGridColumnFactory<IFentedorSystemTypeInfo> dataGridColumnFactory;

        /// <summary>
        /// Once this is true it stays true, so later SystemType changes keep the first set of
        /// columns.
        /// </summary>
        private bool isColumnsCreated;

        #region Constructors

        public DefaultSystemSelectorResultsView()
        {
            InitializeComponent();

            DataContextChanged += OnDataContextChanged;

            ItemsDataGrid.MouseLeftButtonUp += OnItemsDataGridMouseLeftButtonUp;
        }

        public DefaultSystemSelectorResultsView(IDataGridColumnFactory<IFentedorSystemTypeInfo> dataGridColumnFactory) : this()
        {
            this.dataGridColumnFactory = dataGridColumnFactory ?? throw new ArgumentNullException(nameof(dataGridColumnFactory));
        }

        #endregion


        #region Public Events

        public event EventHandler<FentedorSystemEventArgs> SystemClicked;

        #endregion


        #region Public Properties

        public ISystemSelectorViewModel ViewModel
        {
            get { return DataContext as ISystemSelectorViewModel; }
        }

        #endregion


        #region Private Methods

        /// <summary>
        /// Swaps the PropertyChanged subscription to the new view model, then checks the system
        /// type at once, because no property change fires for the swap itself.
        /// </summary>
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue is ISystemSelectorViewModel oldValue)
            {
                oldValue.PropertyChanged -= OnViewModelPropertyChanged;
            }

            if (e.NewValue is ISystemSelectorViewModel newValue)
            {
                newValue.PropertyChanged += OnViewModelPropertyChanged;
            }

            OnSystemTypeChanged();
        }

        /// <summary>
        /// Walks up the visual tree from the element actually clicked until it reaches a
        /// DataGridRow. Clicks on headers or empty grid space climb past the root, end with null
        /// and raise nothing. The row's item must also be an IFentedorSystem.
        /// </summary>
        private void OnItemsDataGridMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            DependencyObject obj = e.OriginalSource as DependencyObject;

            while (obj != null && !(obj is DataGridRow))
            {
                obj = VisualTreeHelper.GetParent(obj);
            }

            if (obj != null)
            {
                if (((DataGridRow)obj).Item is IFentedorSystem fentedorSystem)
                {
                    SystemClicked?.Invoke(this, new FentedorSystemEventArgs(fentedorSystem));
                }
            }
        }

        private void OnViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            e.For("SystemType", OnSystemTypeChanged);
        }

        /// <summary>
        /// Does nothing while the view model is missing or its SystemType isn't an
        /// IFentedorSystemTypeInfo. The flag then stays false, so a later change can still create
        /// the columns.
        /// </summary>
        private void OnSystemTypeChanged()
        {
            if (!isColumnsCreated)
            {
                if (ViewModel?.SystemType is IFentedorSystemTypeInfo systemType)
                {
                    dataGridColumnFactory.CreateColumnsFor(systemType, ItemsDataGrid).ForEach(ItemsDataGrid.Columns.Add);
                    isColumnsCreated = true;
                }
            }
        }

        #endregion
    }
}
