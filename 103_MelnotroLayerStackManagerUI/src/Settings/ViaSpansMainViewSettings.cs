using Melnotro.Infrastructure.Data;

namespace Melnotro.LayerStackManager.UI.Settings
{
    /// <summary>The settings of the via spans view.</summary>
    public class ViaSpansMainViewSettings : ObservableObject
    {
    }
}
