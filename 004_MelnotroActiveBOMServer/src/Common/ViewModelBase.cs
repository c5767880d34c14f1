using Melnotro.Controls.Wpf;

namespace Melnotro.ActiveBOM.Server.Common
{
    /// <summary>
    /// The server's view-model base: property change notification of the control library.
    /// </summary>
    public abstract class ViewModelBase : NotifyPropertyChangedBase
    {
    }
}
