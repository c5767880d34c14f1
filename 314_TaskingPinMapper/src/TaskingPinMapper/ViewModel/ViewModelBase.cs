/*
 * Base for view models that raises PropertyChanged by property name, doing nothing when no handler
 * is attached.
 */
using System.ComponentModel;

namespace TaskingPinMapper.ViewModel
{
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
