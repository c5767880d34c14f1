using Melnotro.Infrastructure.Data;

namespace Melnotro.LayerStackManager.UI.Settings
{
    /// <summary>The settings of the stackup view.</summary>
    public class StackupMainViewSettings : ObservableObject
    {
    }
}
