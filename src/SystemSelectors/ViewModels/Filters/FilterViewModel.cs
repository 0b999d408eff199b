using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.Windows.ViewModels;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Filters
{
    /// <summary>
    /// Base of every filter view model. It raises FilterChanged whenever its criterion changes and
    /// reports invalid input per property through INotifyDataErrorInfo.
    /// </summary>
    public abstract class FilterViewModel : ViewModel, IFilterViewModel, INotifyDataErrorInfo
    {
        private readonly Dictionary<string, string> errors = new Dictionary<string, string>();
        private string displayName;

        public event EventHandler FilterChanged;

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        public string DisplayName
        {
            get => displayName;
            set
            {
                if (value != displayName)
                {
                    displayName = value;
                    OnPropertyChanged(nameof(DisplayName));
                }
            }
        }

        public bool HasErrors => errors.Count > 0;

        /// <summary>
        /// One message at most per property; a property without an error gives an empty list.
        /// </summary>
        public IEnumerable GetErrors(string propertyName)
        {
            return propertyName != null && errors.TryGetValue(propertyName, out var error) ? new[] { error } : new string[0];
        }

        public abstract bool Passes(object obj);

        /// <summary>
        /// The filter is labelled with the field's name, as the results columns are.
        /// </summary>
        public virtual void UpdateFrom(IFentedorSystemFieldInfo fieldInfo)
        {
            DisplayName = fieldInfo.Name;
        }

        protected void OnFilterChanged()
        {
            FilterChanged?.Invoke(this, EventArgs.Empty);
        }

        protected void SetError(string propertyName, string message)
        {
            errors[propertyName] = message;
            OnErrorsChanged(propertyName);
        }

        protected void RemoveError(string propertyName)
        {
            if (errors.Remove(propertyName))
            {
                OnErrorsChanged(propertyName);
            }
        }

        private void OnErrorsChanged(string propertyName)
        {
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
            OnPropertyChanged(nameof(HasErrors));
        }
    }
}
