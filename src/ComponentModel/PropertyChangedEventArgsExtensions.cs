/*
 * Runs an action only when a change notification names the given property, compared by exact,
 * case-sensitive string equality. A null action throws even when the names differ.
 */
using System;
using System.ComponentModel;

namespace Fentedor.Revit.ComponentModel
{
    public static class PropertyChangedEventArgsExtensions
    {
        public static void For(this PropertyChangedEventArgs args, string propertyName, Action action)
        {
            if (action == null)
            {
                throw new ArgumentNullException("action");
            }

            if (args.PropertyName == propertyName)
            {
                action();
            }
        }
    }
}
