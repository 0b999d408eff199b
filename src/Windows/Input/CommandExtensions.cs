using System.Windows.Input;

namespace Fentedor.Revit.Windows.Input
{
    public static class CommandExtensions
    {
        /// <summary>
        /// Only a RelayCommand can announce a change; for any other command this does nothing.
        /// </summary>
        public static void RaiseCanExecuteChanged(this ICommand command) => (command as RelayCommand)?.RaiseCanExecuteChanged();

        /// <summary>
        /// Executes the command when it can execute, and tells whether it did.
        /// </summary>
        public static bool TryExecute(this ICommand command, object parameter = null)
        {
            if (command == null || !command.CanExecute(parameter))
            {
                return false;
            }

            command.Execute(parameter);
            return true;
        }
    }
}
