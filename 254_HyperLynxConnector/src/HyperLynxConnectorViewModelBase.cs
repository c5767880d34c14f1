using DevExpress.Mvvm;

namespace HyperLynxConnector
{
    /// <summary>
    /// The base of the connector's view models and rows: property change notification by name.
    /// </summary>
    public class HyperLynxConnectorViewModelBase : BindableBase
    {
    }
}
