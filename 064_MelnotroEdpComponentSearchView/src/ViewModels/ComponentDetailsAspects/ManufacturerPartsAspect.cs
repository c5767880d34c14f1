/*
 * Loads the manufacturer-parts view of the selected component under "Part Choices" while the
 * section is expanded. Without a selection it returns a completed false task; otherwise it
 * initializes the component and returns the view's load task.
 */
using System.Threading.Tasks;
using Melnotro.Edp.ComponentSearch.View.ViewModels.ComponentDetailsAspects.Base;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels.ComponentDetailsAspects
{
    internal class ManufacturerPartsAspect : ExpandableAspectBase
    {
        public ManufacturerPartsAspect(ISelectedComponentsProvider provider)
            : base(provider)
        {
        }

        public override string Header => "Part Choices";

        protected override Task UpdateInternalAsync()
        {
            if (SelectedComponent == null)
            {
                return Task.FromResult(false);
            }

            SelectedComponent.EnsureInitialized();
            return SelectedComponent.ManufacturerPartsView.LoadAsync();
        }
    }
}
