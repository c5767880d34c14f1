/*
 * Fills the brief panel for the selected component. It starts its photo, lifecycle-status and
 * revision-info loaders, waits for the supply summary, then refreshes the open-datasheet command.
 */
using System.Threading.Tasks;
using Melnotro.Edp.ComponentSearch.View.ViewModels.ComponentDetailsAspects.Base;
using Melnotro.Edp.Search.Common.View.ViewModels;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels.ComponentDetailsAspects
{
    internal class BriefAspect : AspectBase
    {
        public BriefAspect(ISelectedComponentsProvider provider, ModeSelectionViewModel mode)
            : base(provider, mode)
        {
        }

        protected override async Task UpdateInternalAsync()
        {
            if (SelectedComponent == null)
            {
                return;
            }

            SelectedComponent.EnsureInitialized();

            SelectedComponent.ComponentBrief.PhotoLoader.Start();
            SelectedComponent.ComponentBrief.LifecycleStatusLoader.Start();
            // The revision-info loader may be absent, so it is started only when present.
            SelectedComponent.ComponentBrief.PreviewSourcesLoader.SelectedSource.RevisionInfoLoader?.Start();

            await SelectedComponent.ComponentBrief.SupplySummaryLoader.LoadAsync();

            // Read again after the await, so a selection changed meanwhile is used, and a null one
            // is skipped.
            SelectedComponent?.ComponentBrief.OpenDatasheetCommand.RaiseCanExecuteChanged();
        }
    }
}
