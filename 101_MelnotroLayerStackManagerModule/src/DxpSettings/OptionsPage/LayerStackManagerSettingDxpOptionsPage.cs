using RT_ClientServerInterface;

namespace Melnotro.LayerStackManager.Module.DxpSettings.OptionsPage
{
    /// <summary>
    /// The layer stack manager's page of the host's preferences: the host exports, imports and
    /// upgrades its settings through the page's data manager.
    /// </summary>
    public class LayerStackManagerSettingDxpOptionsPage : DXP.OptionsPage
    {
        private readonly IOptionsFormDataManager optionsFormDataManager;

        public LayerStackManagerSettingDxpOptionsPage(IOptionsFormDataManager optionsFormDataManager)
            : base(new LayerStackManagerSettingDxpOptionsForm())
        {
            this.optionsFormDataManager = optionsFormDataManager;
        }

        public override IOptionsFormDataManager OptionsFormDataManager() => optionsFormDataManager;
    }
}
