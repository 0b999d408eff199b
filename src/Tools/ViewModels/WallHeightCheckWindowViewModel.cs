/*
 * Backs the wall height results window. It copies the given row view models into an observable
 * collection and fixes a status line from their count. It also offers a command that copies all
 * element ids to the clipboard and raises a flag the view can show.
 */
namespace Fentedor.Revit.Tools.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using Fentedor.Revit.Windows.ViewModels;
    using Fentedor.Revit.Windows.Input;

    public class WallHeightCheckWindowViewModel : ViewModel
    {
        public WallHeightCheckWindowViewModel(IEnumerable<IWallHeightCheckViewModel> viewModels)
        {
            if (viewModels == null)
            {
                throw new ArgumentNullException(nameof(viewModels));
            }

            this.Results = new ObservableCollection<IWallHeightCheckViewModel>(viewModels);
            // Count is read once here, e.g. 1 gives "Viewing 1 Result" and 3 gives "Viewing 3
            // Results"; later changes to Results do not update the message.
            this.StatusMessage = $"Viewing {this.Results.Count} Result{(this.Results.Count == 1 ? "" : "s")}";
            this.CopyElementIdsCommand = new RelayCommand(this.CopyElementIds);
        }

        public ICommand CopyElementIdsCommand { get; }

        public ObservableCollection<IWallHeightCheckViewModel> Results { get; }

        public bool ShowCopiedMessage
        {
            get => this.showCopiedMessage;
            private set
            {
                // Change notification fires only on an actual change, so copying again while the
                // flag is already true raises no event.
                if (value != this.showCopiedMessage)
                {
                    this.showCopiedMessage = value;
                    this.OnPropertyChanged(nameof(ShowCopiedMessage));
                }
            }
        }

        public string StatusMessage { get; }

        private void CopyElementIds()
        {
            // Ids are joined in Results order with commas and no spaces, e.g. "101,205"; nothing
            // in this class sets the flag back to false.
            Clipboard.SetText(string.Join(",", this.Results.Select(x => x.ElementId)));
            this.ShowCopiedMessage = true;
        }

        private bool showCopiedMessage;
    }
}
