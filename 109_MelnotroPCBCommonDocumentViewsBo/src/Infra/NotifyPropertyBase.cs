/*
 * Base class for models that notify bindings: derived classes raise PropertyChanged for one name,
 * which can be inferred from the caller, for several names in order, or for all properties at
 * once.
 */
using System.ComponentModel;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra;

public class NotifyPropertyBase : INotifyPropertyChanged
{  
    /// <summary>
    /// An empty property name signals that every property changed. One instance is shared because
    /// the arguments carry no per-call state.
    /// </summary>
    private static readonly PropertyChangedEventArgs AllPropertiesChangedEventArgs = new PropertyChangedEventArgs(string.Empty);
    
    public event PropertyChangedEventHandler PropertyChanged;
    
    /// <summary>
    /// When the argument is omitted, CallerMemberName fills in the calling member's name, so a
    /// property setter can call this with no argument.
    /// </summary>
    protected void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string caller = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(caller));
    }

    /// <summary>
    /// With no subscribers every Invoke here is skipped; with subscribers, each name raises a
    /// separate event in argument order.
    /// </summary>
    protected void RaisePropertyChanged(string property0, string property1)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property0));
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property1));
    }

    protected void RaisePropertyChanged(string property0, string property1, string property2)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property0));
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property1));
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property2));
    }

    protected void RaisePropertyChanged(params string[] properties)
    {
        foreach (var property in properties)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }
    }
    
    protected void RaiseAllPropertiesChanged()
    {
        PropertyChanged?.Invoke(this, AllPropertiesChangedEventArgs);
    }
}
