/*
 * Shows the symbol preview of the selected component under "Symbol" while the section is expanded,
 * but only if that preview's IsConfiguredVisible flag is set. The selection comes from the
 * provider on each call, and the task always completes with true.
 */
using System.Threading.Tasks;
using Melnotro.Edp.ComponentSearch.View.ViewModels.ComponentDetailsAspects.Base;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels.ComponentDetailsAspects
{
    internal class SimulationSymbolPreviewsAspect : ExpandableAspectBase
    {
        public override string Header => "Symbol";

        public SimulationSymbolPreviewsAspect(ISelectedComponentsProvider provider)
            : base(provider)
        {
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
            }

            return Task.FromResult(true);
        }
    }
}
