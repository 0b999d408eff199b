/*
 * Shows one filter as a label, a comparison-type image and an editor control built in code to
 * match the kind of filter view model in DataContext. On each DataContext change it removes the
 * old editor and unsubscribes from the old view model. It then builds a text box for a numeric
 * filter or a combo box for a discrete one, subscribes to the new view model and refreshes the
 * comparison image. Later ComparisonType changes refresh only that image. The editor field tracks
 * the single editor in ContainerPanel, and Label.Target is bound to it by name.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Fentedor.Revit.ComponentModel;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.SystemSelectors.ViewModels.Filters;
using Fentedor.Revit.Windows.Controls;
using UserControl = System.Windows.Controls.UserControl;

namespace Fentedor.Revit.SystemSelectors.Views
{
    /// <summary>
    /// Interaction logic for FilterItemView.xaml
    /// </summary>
    public partial class FilterItemView : UserControl
    {
        public FilterItemView()
        {
            InitializeComponent();

            DataContextChanged += OnDataContextChanged;
        }

        private void OnDataContextChanged(
            object sender,
            DependencyPropertyChangedEventArgs e)
        {
            (e.OldValue as INotifyPropertyChanged)?.RemovePropertyChangedHandler(
                OnDataContextPropertyChanged);

            // Removing the editor first means a null or replaced DataContext leaves no stale
            // editor bound to the previous filter.
            RemoveEditor();

            // Numeric is tested before discrete, so a view model implementing both gets the text
            // box. A null DataContext, or one that is not an IFilterViewModel, leaves no editor,
            // while any other filter kind throws NotImplementedException.
            switch (e.NewValue as IFilterViewModel)
            {
                case null:
                    break;
                case INumericValueFilterViewModel numericValueFilter:
                    UpdateEditorFor(numericValueFilter);
                    break;
                case IDiscreteFilterViewModel discreteFilter:
                    UpdateEditorFor(discreteFilter);
                    break;
                default:
                    throw new NotImplementedException();
            }

            (e.NewValue as INotifyPropertyChanged)?.AddPropertyChangedHandler(
                OnDataContextPropertyChanged);

            // Called directly because no property notification fires for the new context; a null
            // DataContext ends with the image collapsed.
            UpdateComparisonTypeIndicator();
        }

        private void OnDataContextPropertyChanged(
            object sender,
            PropertyChangedEventArgs e)
        {
            e.For(nameof(IValueFilterViewModel.ComparisonType),
                UpdateComparisonTypeIndicator);
        }

        /// <summary>
        /// The editor currently in ContainerPanel, or null when there is none. The UpdateEditorFor
        /// methods declare a local with the same name, so this field is assigned only in
        /// UpdateEditor and cleared only in RemoveEditor.
        /// </summary>
        private FrameworkElement editor;

        private void RemoveEditor()
        {
            if (editor != null)
            {
                // Label.Target is cleared before the editor leaves the panel, so the label no
                // longer points at a removed control.
                System.Windows.Data.BindingOperations.ClearBinding(
                    Label,
                    System.Windows.Controls.Label.TargetProperty);
                ContainerPanel.Children.Remove(editor);
                editor = null;
            }
        }

        private void UpdateComparisonTypeIndicator()
        {
            // A DataContext that is not a value filter gives Equals; it must fall into a case
            // below or the lookup throws.
            var comparisonType =
                (this.DataContext as IValueFilterViewModel)?.ComparisonType ?? FilterComparisonType.Equals;

            // For example, GreaterThanOrEqualTo gives "GreaterThanOrEqualImage", so the image
            // takes that resource and is shown. GreaterThan gives null, so Source is cleared and
            // the image is collapsed.
            var imageResourceKey = GetComparisonTypeImageResourceKey(comparisonType);
            if (imageResourceKey != null)
            {
                // A resource reference rather than a fixed value, so the image follows whatever
                // resource the key resolves to, including later replacements.
                this.ComparisonTypeIndicatorImage.SetResourceReference(
                    System.Windows.Controls.Image.SourceProperty,
                    imageResourceKey);
            }
            else
            {
                this.ComparisonTypeIndicatorImage.ClearValue(System.Windows.Controls.Image.SourceProperty);
            }

            this.ComparisonTypeIndicatorImage.Visibility = imageResourceKey != null
                ? Visibility.Visible
                : Visibility.Collapsed;
        }

        private string GetComparisonTypeImageResourceKey(
            FilterComparisonType comparisonType)
        {
            // Only the two "or equal" comparisons have an image; Equals, LessThan and GreaterThan
            // show none, and a value outside these cases throws.
            switch (comparisonType)
            {
                    case FilterComparisonType.Equals:
                        return null;
                    case FilterComparisonType.LessThan:
                        return null;
                    case FilterComparisonType.LessThanOrEqualTo:
                        return "LessThanOrEqualImage";
                    case FilterComparisonType.GreaterThan:
                        return null;
                    case FilterComparisonType.GreaterThanOrEqualTo:
                        return "GreaterThanOrEqualImage";
                    default:
                        throw new ArgumentOutOfRangeException(nameof(comparisonType), comparisonType, null);
            }
        }

        private void UpdateEditorFor(INumericValueFilterViewModel filter)
        {
            // Giving the editor its own DataContext makes the bindings below resolve against this
            // filter.
            var editor = new NullTextBox
            {
                Name = "EditorTextBox",
                DataContext = filter,
                NullText = "Not Specified"
            };

            editor.SetResourceReference(
                StyleProperty, 
                "NumericValueFilterTextBoxStyle");

            // PropertyChanged pushes every keystroke into Value instead of waiting until the text
            // box loses focus.
            var valueBinding = new System.Windows.Data.Binding(nameof(filter.Value))
            {
                UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged
            };

            editor.SetBinding(
                System.Windows.Controls.TextBox.TextProperty,
                valueBinding);

            UpdateEditor(editor);
        }

        private void UpdateEditorFor(IDiscreteFilterViewModel filter)
        {
            var editor = new System.Windows.Controls.ComboBox
            {
                Name = "EditorComboBox",
                DataContext = filter
            };

            editor.SetResourceReference(
                StyleProperty,
                "DiscreteFilterComboBoxStyle");

            // Items supplies the choices and each is shown by its DisplayValue;
            // Selector.SelectedItem binds two-way by default, so the selection and the filter's
            // SelectedItem stay in step.
            editor.SetBinding(
                System.Windows.Controls.ItemsControl.ItemsSourceProperty,
                nameof(filter.Items));

            editor.DisplayMemberPath = nameof(IDiscreteFilterItemViewModel.DisplayValue);

            editor.SetBinding(
                System.Windows.Controls.Primitives.Selector.SelectedItemProperty,
                nameof(filter.SelectedItem));

            // The combo box is enabled or disabled by the filter's IsEnabled.
            var isEnabledBinding = new System.Windows.Data.Binding(nameof(filter.IsEnabled));

            editor.SetBinding(
                IsEnabledProperty,
                isEnabledBinding);

            UpdateEditor(editor);
        }

        private void UpdateEditor(FrameworkElement editor)
        {
            // Removes any previous editor so the panel holds at most one and the field always
            // refers to the editor added here.
            RemoveEditor();

            // Label.Target is bound by ElementName to the editor's Name, either "EditorTextBox" or
            // "EditorComboBox", before the editor joins the panel.
            this.Label.SetBinding(
                System.Windows.Controls.Label.TargetProperty,
                new System.Windows.Data.Binding
                {
                    ElementName = editor.Name
                });

            this.ContainerPanel.Children.Add(editor);
            this.editor = editor;
        }
    }
}
