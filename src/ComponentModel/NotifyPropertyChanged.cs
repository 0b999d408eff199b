/*
 * Base class for objects that announce property changes through INotifyPropertyChanged. Both
 * protected OnPropertyChanged overloads wrap the given name in event args and pass it to one
 * private raiser. Subclasses call one of them after changing a property.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;

namespace Fentedor.Revit.ComponentModel
{
    public abstract class NotifyPropertyChanged : INotifyPropertyChanged
    {
        /// <summary>
        /// Null while no handler is subscribed, so the raiser must check before invoking.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnPropertyChanged<T>(string propertyName)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        private void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // Reading the delegate into a local first means a handler removed on another thread
            // after the null check cannot cause a NullReferenceException on the call.
            var ev = PropertyChanged;
            if (ev != null)
            {
                ev(this, e);
            }
        }

        /// <summary>
        /// With Conditional("DEBUG"), the compiler drops calls to this method unless DEBUG is
        /// defined, so release builds pay nothing for them.
        /// </summary>
        [Conditional("DEBUG")]
        [DebuggerStepThrough]
        public void VerifyPropertyName(string propertyName)
        {
        }

        [Conditional("DEBUG")]
        [DebuggerStepThrough]
        public void VerifyPropertyName(Type type, string propertyName)
        {
        }

        [Conditional("DEBUG")]
        [DebuggerStepThrough]
        public void VerifyPropertyName<T>(string propertyName)
        {
        }

        [Conditional("DEBUG")]
        [DebuggerStepThrough]
        private void VerifyPropertyNameInternal(Type type, string propertyName, bool verifyTypeAssignable)
        {
            if ((verifyTypeAssignable && !type.IsAssignableFrom(GetType())) || type.GetProperties().All(x => x.Name != propertyName))
            {
                throw new ArgumentException("Property \"" + propertyName + "\" not found", "propertyName");
            }
        }
    }
}
