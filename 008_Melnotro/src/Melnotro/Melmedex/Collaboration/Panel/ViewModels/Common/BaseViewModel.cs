using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Melnotro.Melmedex.Collaboration.Panel.ViewModels.Common
{
    /// <summary>
    /// The panel's view models' base: tells the view of a changed property (in no file; written
    /// from the view models' calls).
    /// </summary>
    public class BaseViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
