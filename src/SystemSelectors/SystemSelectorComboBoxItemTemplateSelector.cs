namespace Fentedor.Revit.SystemSelectors
{
    using System.Windows;
    using System.Windows.Controls;
    using Fentedor.Revit.SystemSelectors.ViewModels;

    /// <summary>
    /// Selects which <see cref="DataTemplate"/> to use for items being displayed by
    /// the system selector combo box.
    /// </summary>
    internal class SystemSelectorComboBoxItemTemplateSelector
        : DataTemplateSelector
    {
        /// <summary>
        /// Gets or sets the <see cref="DataTemplate"/> for items being displayed by the system selector combo box.
        /// </summary>
        public DataTemplate Template { get; set; }

        /// <inheritdoc />
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Only system selector view models get the configured template; anything else falls
            // back to the default choice.
            if (item is ISystemSelectorViewModel)
            {
                return this.Template;
            }

            return base.SelectTemplate(item, container);
        }
    }
}
