using System;
using System.Threading.Tasks;
using Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction.ComponentPlacement;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Component.Previews;
using Melnotro.Edp.Search.Common.View.Utils;
using Melnotro.Edp.Search.Common.X2;

namespace Melnotro.Edp.PartSearch.Plugin.EdpInteraction
{
    /// <summary>
    /// Places a vault's component from the part search into the open document, or drags it there,
    /// through the search's server component placer (X2) and the plug-in's vault object converter.
    /// </summary>
    internal sealed class VaultComponentPlacer : IComponentPlacer
    {
        private readonly ServerComponentPlacer placer;

        public VaultComponentPlacer(IUlbConverter ulbConverter)
        {
            placer = new ServerComponentPlacer(ulbConverter);
        }

        public bool IsServiceAvailable() => true;

        /// <summary>A component of a vault can be placed while the open document takes components.</summary>
        public bool IsPlacementPossible(string vaultGuid) => !string.IsNullOrEmpty(vaultGuid) && placer.IsPlacementPosible();

        public Task PlaceAsync(ServerPlacementInfo info) => placer.PlaceAsync(info);

        /// <summary>The drag starts from the window and with the image of the request's source, with the selected symbol part.</summary>
        public Task StartDragAndDropAsync(Task<ServerPlacementInfo> info, ComponentDragDropRequest request)
        {
            var source = request?.Source;
            var window = source?.UiElement?.FindWinFormsParentForm()?.Handle ?? IntPtr.Zero;
            var image = source?.DragImage?.GetHbitmap() ?? IntPtr.Zero;
            var details = new DragAndDropDetails(window, image, Task.FromResult<SchPreview>(null),
                Task.FromResult(request?.Component?.SelectedSymbolIndex ?? 0), Task.FromResult<PcbPreview>(null), Task.FromResult<SimPreview>(null));
            return placer.StartDragAndDropAsync(info, details);
        }
    }
}
