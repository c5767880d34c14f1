using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Melnotro.Data.Dimensional.Wpf.Abstracts
{
    /// <summary>A base for view items that tell bindings when a property changes.</summary>
    public abstract class ObservableObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Stores the value and raises PropertyChanged, then onChanged, only when it differs from
        /// the stored one; true when it did.
        /// </summary>
        protected bool SetAndNotify<T>(ref T field, T value, [CallerMemberName] string propertyName = null, Action onChanged = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }

            field = value;
            this.OnPropertyChanged(propertyName);
            onChanged?.Invoke();
            return true;
        }
    }
}
