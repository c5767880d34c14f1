/*
 * Shows the symbol preview of the selected component when its schematic-preview section, titled
 * from resources, is expanded. Unlike SimulationSymbolPreviewsAspect, it shows the symbol without
 * checking IsConfiguredVisible. It always returns a task completed with true.
 */
using System.Threading.Tasks;
using Melnotro.Edp.ComponentSearch.View.ViewModels.ComponentDetailsAspects.Base;
using Melnotro.Edp.ComponentSearch.View.Properties;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels.ComponentDetailsAspects
{
    public sealed class SymbolPreviewAspect : ExpandableAspectBase
    {
        public SymbolPreviewAspect(ISelectedComponentsProvider provider)
            : base(provider)
        {
        }

        public override string Header => Resources.SchPreview;

        protected override Task UpdateInternalAsync()
        {
            var selectedComponent = GetSelectedComponent();

            if (selectedComponent != null)
            {
                selectedComponent.EnsureInitialized();
                selectedComponent.PreviewSource.Symbol.Show();
            }

            return Task.FromResult(true);
        }
    }
}
