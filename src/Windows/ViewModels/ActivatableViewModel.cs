namespace Fentedor.Revit.Windows.ViewModels
{
    /// <summary>
    /// A view model that its view switches on while it is shown and off while it is hidden.
    /// Activating an active view model, or deactivating an inactive one, does nothing.
    /// </summary>
    public abstract class ActivatableViewModel : ViewModel, IActivatableViewModel
    {
        private bool isActive;

        public bool IsActive
        {
            get => isActive;
            private set
            {
                if (value != isActive)
                {
                    isActive = value;
                    OnPropertyChanged(nameof(IsActive));
                }
            }
        }

        public void Activate()
        {
            if (!IsActive)
            {
                IsActive = true;
                OnActivated();
            }
        }

        public void Deactivate()
        {
            if (IsActive)
            {
                IsActive = false;
                OnDeactivated();
            }
        }

        protected virtual void OnActivated()
        {
        }

        protected virtual void OnDeactivated()
        {
        }
    }
}
