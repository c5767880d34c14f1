/*
 * Declares an empty form that the layer stack manager's options page passes to its base.
 */
using DXP;

namespace Melnotro.LayerStackManager.Module.DxpSettings.OptionsPage
{
    /// <summary>
    /// Adds no members, so its behaviour is entirely OptionsForm's.
    /// </summary>
    public class LayerStackManagerSettingDxpOptionsForm : OptionsForm
    {
    }
}
