/*
 * Shows the footprint preview of the selected component when its PCB-preview section, titled from
 * resources, is expanded.
 */
using System.Threading.Tasks;
using Melnotro.Edp.ComponentSearch.View.ViewModels.ComponentDetailsAspects.Base;
using Melnotro.Edp.ComponentSearch.View.Properties;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels.ComponentDetailsAspects
{
    public sealed class FootprintsPreviewAspect : ExpandableAspectBase
    {
        public FootprintsPreviewAspect(ISelectedComponentsProvider provider)
            : base(provider)
        {
        }

        public override string Header => Resources.PcbPreview;

        protected override Task UpdateInternalAsync()
        {
            // Asks the provider again instead of using SelectedComponent; the task is always
            // completed with true, with or without a selection.
            var selectedComponent = GetSelectedComponent();

            if (selectedComponent != null)
            {
                selectedComponent.EnsureInitialized();
                selectedComponent.PreviewSource.Footprints.Show();
            }

            return Task.FromResult(true);
        }
    }
}
