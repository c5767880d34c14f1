/*
 * Loads and saves the part-search presentation options through an options manager taken from the
 * service factory, keyed by the class and property names. Construction loads at once, and Save
 * writes the options and then reloads them. Each load publishes the result to the static
 * CurrentPresentationOptions and to PresentationOptions.Current, so code reading either one sees
 * the latest values.
 */
using Melnotro.Edp.PartSearch.Engine.Interfaces;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.SupplyChain.Views.Dto;
using SupplierParts = Melnotro.SupplyChain.Views.Dto.SupplierParts;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.Options
{
    public class SearchSettings
    {
        public static SupplierParts.PresentationOptions CurrentPresentationOptions { get; private set; }

        public SupplierParts.PresentationOptions PresentationOptions { get; set; }

        private readonly IBaseOptionsManager optionsManager;

        public SearchSettings()
        {
            optionsManager = ServiceFactory.Instance.GetOptionsManager();
            LoadSettings();
        }

        public void Save()
        {
            if (PresentationOptions != null)
            {
                optionsManager.Save(nameof(SearchSettings), nameof(PresentationOptions), PresentationOptions);
                SupplierParts.PresentationOptions.Current = PresentationOptions;
            }

            // The reload runs even when PresentationOptions was null, and the object held after
            // Save is whatever the manager returns, not necessarily the one just saved.
            LoadSettings();
        }
      
        
        private void LoadSettings()
        {
            PresentationOptions = optionsManager.Load(nameof(SearchSettings), nameof(PresentationOptions), SupplierParts.PresentationOptions.Default);
            CurrentPresentationOptions = PresentationOptions;
            SupplierParts.PresentationOptions.Current = PresentationOptions;
        }
    }
}
