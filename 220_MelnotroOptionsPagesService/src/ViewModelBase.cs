/*
 * Base class for view models that raise PropertyChanged; a property setter can call
 * OnPropertyChanged with no argument, because CallerMemberName supplies the property name.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Melnotro.OptionsPages.Service;

public class ViewModelBase : INotifyPropertyChanged
{
    public event PropertyChangedEventHandler? PropertyChanged;

    protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
