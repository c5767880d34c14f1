/*
 * Places a generic component into the active document, either directly through the library
 * interface or by handing a drag-and-drop object to the GUI manager. The document kind is read
 * from the client's current view on each call, and direct placement goes ahead only when that kind
 * is in the allowed set and a template GUID is present. Both paths flatten the placement
 * parameters into a "key=value|key=value" string that includes a computed Comment entry.
 */
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Edp.ComponentSearch.Interfaces.Generics;
using Melnotro.Edp.Search.Common.X2.Analytics;
using System.Collections.Generic;
using System;

namespace Melnotro.Edp.ComponentSearch.ServerWrapper.Generics
{
    public class GenericComponentPlacer : IGenericComponentPlacer
    {
        protected const string SchKind = "SCH";
        protected const string PcbKind = "PCB";

        /// <summary>
        /// The lookup ignores case, and only the schematic kind is listed, so IsPlacementPossible
        /// is true for schematic documents alone.
        /// </summary>
        private static readonly HashSet<string> AllowedTasks = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            SchKind
        };

        public bool IsPlacementPossible()
        {
            var kind = GetKind();
            return IsPlacementPossible(kind);
        }


        private static bool IsPlacementPossible(string kind)
        {
            return AllowedTasks.Contains(kind);
        }

        private static string GetKind()
        {
            // Each step is null-conditional, so a missing client, view or owner document yields
            // null, and HashSet.Contains(null) then returns false.
            return DXP.GlobalVars.Client?.GetCurrentView()?.GetOwnerDocument()?.GetKind();
        }

        public Task PlaceAsync(GenericComponentPlacementInfo info)
        {
            // The server is started before the kind is checked, so it starts even when placement
            // is then refused.
            DXP.GlobalVars.Client.StartServer("LibraryInterface");
            var kind = GetKind();
            if (!IsPlacementPossible(kind) 
                || string.IsNullOrEmpty(info.TemplateGuid) )
            {
                // The bool is wrapped in a Task<bool> but returned as a plain Task, so callers
                // awaiting it cannot read whether placement succeeded.
                return Task.FromResult(false);
            }
            
            // Tracking runs before Place, so a placement counts even if the library interface is
            // missing or returns false.
            GenericComponentsMonitor.TrackComponentPlaced();
            GenericComponentsMonitor.TrackPlacedComponentType(info.PlacedTemplateType);
            return Task.FromResult(Place(kind, info));
        }

        private static bool Place(string kind, GenericComponentPlacementInfo info)
        {
            var libraryInterface = EDP.Utils.GetLibraryInterface();
            if (libraryInterface == null)
            {
                return false;
            }
            switch (kind)
            {
                case SchKind:
                    var temId = info.TemplateGuid;
                    // With no footprint, an empty revision GUID is passed instead of null.
                    var fpId = info.Footprint?.RevisionGuid ?? string.Empty;
                    // This call writes a Comment entry into info.Parameters, so the caller's
                    // dictionary is changed.
                    var properties = GetParametersString(info.Parameters, temId);
                    return libraryInterface.PlaceGenericComponentIntoSchematic(
                        info.Symbol.VaultGuid,
                        info.Symbol.ItemGuid,
                        info.Symbol.RevisionGuid,
                        fpId,
                        temId,
                        properties);
                case PcbKind:
                    return libraryInterface.PlaceHWPartIntoPCB(
                        info.Footprint.VaultGuid,
                        info.Footprint.ItemGuid,
                        info.Footprint.RevisionGuid);
                default:
                    return false;
            }
        }

        private static string GetParametersString(IDictionary<string, string> source, string designItemId)
        {
            var comment = Melnotro.GenericComponents.Contracts.ParametersBuilder.GetCommentValueForGenericComponent(designItemId, source);
            // Any existing Comment value is overwritten. For example, {"R"="10k"} gives
            // "R=10k|Comment=<computed>" in the dictionary's enumeration order.
            source["Comment"] = comment;
            return string.Join("|", source.Select(p => p.Key + "=" + p.Value));
        }

        public async Task DragAndDropAsync(GenericComponentPlacementInfo info, IntPtr dragImageHandler)
        {
            // Do not remove async or ConfigureAwait(false)!
            await StartDragAndDropAsync(info, dragImageHandler).ConfigureAwait(false);
        }

        private async Task StartDragAndDropAsync(GenericComponentPlacementInfo info, IntPtr dragImageHandler)
        {
            // The continuation stays on the captured context, so BeginDragDrop runs there. The
            // task shown here is already completed, so execution simply continues.
            var dragDropObject = await GetDragDropObjectAsync(info, dragImageHandler).ConfigureAwait(true);
            if (dragDropObject == null)
            {
                return;
            }

            DXP.GlobalVars.Client.GetGUIManager().BeginDragDrop(dragDropObject);
        }

        private Task<RT_DragDrop.IDragDropObject> GetDragDropObjectAsync(GenericComponentPlacementInfo info, IntPtr dragImageHandler)
        {
            // The second handle is always IntPtr.Zero. Unlike PlaceAsync, nothing here checks the
            // template GUID or the document kind.
            var result = new Search.Common.X2.DragDropObjects.DragDropGenericComponentObject(
                dragImageHandler,
                IntPtr.Zero,
                info.Symbol.VaultGuid,
                info.Symbol.ItemGuid,
                info.Symbol.RevisionGuid,
                info.TemplateGuid,
                GetParametersString(info.Parameters, info.TemplateGuid),
                info.Footprint?.ItemGuid ?? string.Empty,
                info.Footprint?.RevisionGuid ?? string.Empty);

            return Task.FromResult<RT_DragDrop.IDragDropObject>(result);
        }
    }
}
