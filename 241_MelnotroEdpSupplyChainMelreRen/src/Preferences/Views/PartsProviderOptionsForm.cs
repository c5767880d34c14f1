using DXP;
using RT_ClientServerInterface;

namespace Melnotro.Edp.SupplyChain.MelreRen.Preferences.Views
{
    /// <summary>
    /// The parts provider's page in the host's preferences: applying it saves the supplier
    /// preferences, and its data manager moves them through exported settings files and an earlier
    /// version's options.
    /// </summary>
    public class PartsProviderOptionsForm : OptionsForm
    {
        private readonly AlnevioSupplierPreferences supplierPreferences;
        private readonly IClient client;

        public PartsProviderOptionsForm(AlnevioSupplierPreferences supplierPreferences, IClient client)
        {
            this.supplierPreferences = supplierPreferences;
            this.client = client;
        }

        public void Initialize()
        {
            Name = nameof(PartsProviderOptionsForm);
            Text = supplierPreferences.GetSupplierName();
        }

        public override void GetStateControls()
        {
            supplierPreferences.Save();
        }

        protected override IOptionsFormDataManager CreateDataManager()
        {
            return new OptionsFormDataManagerSuppliersAlnevio(supplierPreferences, client);
        }
    }
}
