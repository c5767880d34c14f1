using System.ComponentModel;

namespace Melnotro.InternalOptions.Service.Common
{
    /// <summary>The base of the internal options page's view models: raises PropertyChanged.</summary>
    public abstract class BaseViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
