using Melnotro.Infrastructure.Data;

namespace Melnotro.LayerStackManager.UI.Settings
{
    /// <summary>The settings of a document's view (a host view adds its own, e.g. the dialog's placement).</summary>
    public class DocumentViewSettingsBase : ObservableObject
    {
    }
}
