/*
 * Holds the bindable state of a progress bar, its value, range and indeterminate flag, raising a
 * property change only when a value actually differs. Nothing is clamped, so Value may lie outside
 * Minimum to Maximum exactly as set.
 */
using Fentedor.Revit.Windows.ViewModels;

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    public class ProgressViewModel : DispatcherViewModel, IProgressViewModel
    {
        private bool isIndeterminate;
        private double maximum;
        private double minimum;
        private double value;

        public bool IsIndeterminate
        {
            get => isIndeterminate;
            set
            {
                if (value != isIndeterminate)
                {
                    isIndeterminate = value;
                    OnPropertyChanged(nameof(IsIndeterminate));
                }
            }
        }

        public double Maximum
        {
            get => maximum;
            set
            {
                if (value != maximum)
                {
                    maximum = value;
                    OnPropertyChanged(nameof(Maximum));
                }
            }
        }

        public double Minimum
        {
            get => minimum;
            set
            {
                if (value != minimum)
                {
                    minimum = value;
                    OnPropertyChanged(nameof(Minimum));
                }
            }
        }

        public double Value
        {
            get => value;
            set
            {
                // Here value is the setter parameter and this.value the field; because NaN never
                // equals NaN, setting NaN raises a change every time.
                if (value != this.value)
                {
                    this.value = value;
                    OnPropertyChanged(nameof(Value));
                }
            }
        }
    }
}
