/*
 * Holds a named system's project status and raises a change notification whenever the status
 * changes; a null or blank name is rejected with an ArgumentException.
 */
using System;
using Fentedor.Revit.Windows.ViewModels;

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    public class SystemStatusViewModel : ViewModel, ISystemStatusViewModel
    {
        public SystemStatusViewModel(string name)
        {
            var systemName = name?.AsNullIfEmptyOrWhiteSpace();
            Name = !systemName.IsNullOrEmpty() ? systemName : throw new ArgumentException($"{nameof(name)} cannot be null or whitespace", nameof(name));
        }

        public string Name { get; }

        /// <summary>
        /// Holds the enum's default value until it is first set.
        /// </summary>
        private ProjectItemStatus status;
        public ProjectItemStatus Status
        {
            get => status;
            set
            {
                if (value != status)
                {
                    status = value;
                    OnPropertyChanged(nameof(Status));
                }
            }
        }
    }
}
