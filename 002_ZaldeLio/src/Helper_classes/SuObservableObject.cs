using System;
using System.Windows;
using System.Windows.Threading;
using System.Diagnostics;
using System.ComponentModel;

namespace ZaldeLio.Helper_classes
{
    /// <summary>
    /// A base class for all aplication classes that support property change notification
    /// </summary>
    public abstract class SuObservableObject : INotifyPropertyChanged
    {
        /// <summary>
        /// The setter is private, so a subclass can switch throwing on only by overriding this
        /// property.
        /// </summary>
        protected virtual bool ThrowOnInvalidPropertyName { get; private set; }

        /// <summary>
        /// Implement this event so that observable classes can notify when one of their properties have changed.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The event is null while nothing is subscribed, so raising it unchecked would throw.
            if (PropertyChanged != null)
            {
                var e = new PropertyChangedEventArgs(propertyName);
                PropertyChanged(this, e);
            }
        }

        /// <summary>
        /// Raised when a property on this object has a new value.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises this object's PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">The property that has a new value.</param>
        public virtual void RaisePropertyChanged(string propertyName) { OnPropertyChanged(propertyName); }

        /// <summary>
        /// Warns the developer if this Object does not have
        /// a public property with the specified name. Calls to
        /// this method are omitted in a Release build.
        /// </summary>
        [Conditional("DEBUG")]
        [DebuggerStepThrough]
        public virtual void VerifyPropertyName(string propertyName)
        {
            // Verify that the property name matches a real,
            // public, instance property on this Object.
            if (TypeDescriptor.GetProperties(this)[propertyName] == null)
            {
                string msg = "Invalid property name: " + propertyName;

                // When this is false, an unknown name does nothing. Because of
                // [Conditional("DEBUG")], calls to this method are removed from builds without
                // DEBUG.
                if (this.ThrowOnInvalidPropertyName)
                    throw new Exception(msg);
            }
        }
    }
}
