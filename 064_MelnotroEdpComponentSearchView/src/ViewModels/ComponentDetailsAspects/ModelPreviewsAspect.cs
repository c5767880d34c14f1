/*
 * Shows the symbol, footprint and simulation-model previews of the selected component, each only
 * when its IsConfiguredVisible flag is set. It always starts loading the other models. The
 * selection is read from the provider on each call instead of from SelectedComponent.
 */
using System.Threading.Tasks;
using Melnotro.Edp.ComponentSearch.View.ViewModels.ComponentDetailsAspects.Base;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels.ComponentDetailsAspects
{
    internal class ModelPreviewsAspect : ExpandableAspectBase
    {
        public ModelPreviewsAspect(ISelectedComponentsProvider provider)
            : base(provider)
        {
        }

        public override string Header
        {
            get
            {
                var selectedComponent = GetSelectedComponent();
                // Read on every access: a local simulation-library component gives "Model", and
                // any other component or no selection gives "Models".
                return selectedComponent?.IsLocalSimulationLibraryComponent == true ? "Model" : "Models";
            }
        }

        protected override Task UpdateInternalAsync()
        {
            var selectedComponent = GetSelectedComponent();

            if (selectedComponent != null)
            {
                selectedComponent.EnsureInitialized();
                if (selectedComponent.PreviewSource.Symbol.IsConfiguredVisible)
                {
                    selectedComponent.PreviewSource.Symbol.Show();
                }

                if (selectedComponent.PreviewSource.Footprints.IsConfiguredVisible)
                {
                    selectedComponent.PreviewSource.Footprints.Show();
                }

                if (selectedComponent.PreviewSource.SimulationModel.IsConfiguredVisible)
                {
                    selectedComponent.PreviewSource.SimulationModel.Show();
                }
                
                selectedComponent.PreviewSource.OtherModels.Start();
            }

            // Completed with true whether or not anything was shown.
            return Task.FromResult(true);
        }
    }
}
