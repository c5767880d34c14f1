using System.Windows.Controls;

namespace Melnotro.SupplyChain.Views.Controls
{
    /// <summary>
    /// The lifecycle status of a part as the short supply summaries show it; its content comes from the
    /// view model it is bound to.
    /// </summary>
    public class LifecycleStatus : UserControl
    {
    }
}
