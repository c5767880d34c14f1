using System.ComponentModel;

namespace SelsaRix.UI
{
    /// <summary>
    /// Base of the SelsaRix view models: raises PropertyChanged for the name a setter passes.
    /// </summary>
    public class CommonModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChange(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
