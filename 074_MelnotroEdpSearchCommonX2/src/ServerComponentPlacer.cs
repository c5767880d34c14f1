/*
 * Places a vault component into the active document, or prepares it for dragging, through the
 * library interface's offline placement call. PlaceAsync starts the library server and checks the
 * document kind and component GUID. PlaceOffline then converts the child revisions, validates the
 * info, and picks the call arguments by document kind. GetDragDropObjectAsync returns an empty
 * offline drag object at once. A continuation fills that object once the placement info task
 * completes and marks it data-ready last. The online helpers build placement strings for the
 * message router and the library server instead.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Component.Previews;
using DXP;
using DXPInterfaces;
using RT_ClientServerInterface;
using RT_CommonInterfaces;
using RT_DragDrop;
using RT_DragDrop2;
using RT_IntegratedLibrary;
using Rt_EDMS;

namespace Melnotro.Edp.Search.Common.X2
{
    public sealed class ServerComponentPlacer : AbstractComponentPlacer<ServerPlacementInfo>
    {
        /// <summary>
        /// A fixed content-type GUID that goes into footprint placement arguments and PCB drag
        /// objects.
        /// </summary>
        private const string PcbContentTypeGuid = "CB09A478-E317-11DF-B822-12313F0024A2";

        /// <summary>
        /// Converts the search side's revision, link and folder objects into the library's ULB
        /// types, which all placement calls need.
        /// </summary>
        private IUlbConverter ulbConverter;

        public ServerComponentPlacer(IUlbConverter ulbConverter)
        {
            this.ulbConverter = ulbConverter;
        }

        /// <summary>
        /// Builds two new lists by converting each child revision and each revision link in their
        /// original order. Empty input gives empty lists, never null.
        /// </summary>
        private void GetRevisionsAndRevisionLinks(ServerPlacementInfo info, out ADInterfaces childRevisions, out ADInterfaces childItemRevisionLinks)
        {
            childRevisions = new ADInterfaces();
            foreach (object revision in info.ChildRevisions)
            {
                childRevisions.Add(ulbConverter.AluRevisionToUlb(revision));
            }
            childItemRevisionLinks = new ADInterfaces();
            foreach (object revisionLink in info.ChildRevisionLinks)
            {
                childItemRevisionLinks.Add(ulbConverter.AluRevisionLinkToUlb(revisionLink));
            }
        }

        /// <summary>
        /// Resolves the footprint's file path and keeps only the bare file name. For example,
        /// "C:\lib\SOIC8.PcbLib" becomes "SOIC8"; a null footprint gives an empty string.
        /// </summary>
        private async Task<string> GetFootprintNameAsync(PcbPreview footprint)
        {
            return footprint is null ? string.Empty : Path.GetFileNameWithoutExtension(await footprint.FilePath.Value);
        }

        /// <summary>
        /// Schematic arguments carry the component revision, the symbol's part number (empty when
        /// no symbol is selected) and the footprint name. Every other kind sends the footprint GUID
        /// as the revision along with the PCB content type, e.g.
        /// "VaultGUID=V|RevisionGUID=F|ContentTypeGUID=...".
        /// </summary>
        private async Task<string> GetPlacementCommandArgumentsAsync(string kind, ServerPlacementInfo info)
        {
            if (kind == SchKind)
            {
                var symbol = info.SelectedSymbol;
                var footprintName = await GetFootprintNameAsync(info.SelectedFootprint);
                return $"VaultGUID={info.ServerGuid}|RevisionGUID={info.RevisionGuid}|PartId={symbol?.PartNumber}|CurFootPrint={footprintName}";
            }

            return $"VaultGUID={info.ServerGuid}|RevisionGUID={info.FootprintGuid}|ContentTypeGUID={PcbContentTypeGuid}";
        }

        public override Task PlaceAsync(ServerPlacementInfo info)
        {
            // The server is started before any check, so it is started even when the placement is
            // refused below.
            GlobalVars.Client.StartServer("LibraryInterface");
            var kind = GetDocumentKind();
            // Placement runs synchronously on the caller's thread; both refusal and the placement
            // result come back as an already completed task.
            if (!IsPlacementPosible(kind) || info.ComponentGuid == null)
            {
                return Task.FromResult(false);
            }

            return Task.FromResult(PlaceOffline(info, kind));
        }

        protected override Task<IDragDropObject> GetDragDropObjectAsync(Task<ServerPlacementInfo> info, DragAndDropDetails dragAndDropDetails)
        {
            // When there is no integrated library server, the caller receives a null drag object
            // instead of an exception.
            var libraryServer = IntegratedLibrary.GlobalVars.IntegratedLibraryServer;
            if (libraryServer == null)
            {
                return Task.FromResult<IDragDropObject>(null);
            }

            // The drag object is returned before the info task finishes; GetDragDropSchPcbOffline
            // fills it in later.
            return Task.FromResult<IDragDropObject>(GetDragDropSchPcbOffline(info, libraryServer));
        }

        private bool PlaceOffline(ServerPlacementInfo info, string kind)
        {
            // Child revisions are converted before validation, so a conversion error is raised
            // before any "not found" check.
            GetRevisionsAndRevisionLinks(info, out var childRevisions, out var childItemRevisionLinks);
            // Throws if the revision is missing or a selected symbol or footprint file is absent.
            // Nothing has been placed at that point.
            ValidatePlacementInfo(info);

            var library = EDP.Utils.GetLibraryInterface();
            if (library == null)
            {
                return false;
            }
            // Schematic, wiring diagram, layout drawing and SD kinds all pass the component
            // revision with its child lists, configuration folder, part index and footprint GUID.
            // PCB passes only the footprint revision and nulls or zero for the rest.
            switch (kind)
            {
                case SchKind:
                case WiringDiagramKind:
                case LayoutDrawingKind:
                    var symbolRevision = ulbConverter.AluRevisionToUlb(info.ComponentRevision);
                    return library.PlaceOfflineHWPartIntoDocumentWithParams(
                        info.ServerGuid, // Vault GUID
                        info.ServerName, // Vault hrid
                        symbolRevision, // Revision
                        childRevisions,
                        childItemRevisionLinks,
                        ulbConverter.AluFolderToUlb(info.ConfigVisibilityFolder), //папка конфигурации
                        info.SymbolPartIndex,
                        info.FootprintGuid, // Footprint revision UID associated with the Symbol.
                        StartTimeAsParameters(info));
                case PcbKind:
                    // The footprint revision is looked up among the converted children by GUID;
                    // when none matches, null is passed as the revision.
                    symbolRevision = GetFootprintRevision(childRevisions, info.FootprintGuid);
                    return library.PlaceOfflineHWPartIntoDocumentWithParams(
                        info.ServerGuid, // Vault GUID
                        info.ServerName, // Vault hrid
                        symbolRevision, // Revision
                        null,
                        null,
                        null ,  //папка конфигурации
                        0,
                        null, // Footprint revision UID associated with the Symbol.
                        StartTimeAsParameters(info));
                case SDKind:
                    symbolRevision = ulbConverter.AluRevisionToUlb(info.ComponentRevision);
                    return library.PlaceOfflineHWPartIntoDocumentWithParams(
                        info.ServerGuid, // Vault GUID
                        info.ServerName, // Vault hrid
                        symbolRevision, // Revision
                        childRevisions,
                        childItemRevisionLinks,
                        ulbConverter.AluFolderToUlb(info.ConfigVisibilityFolder), //папка конфигурации
                        info.SymbolPartIndex,
                        info.FootprintGuid, // Footprint revision UID associated with the Symbol.
                        StartTimeAsParameters(info));
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns the first revision whose GUID equals footprintGuid with ordinal, case-sensitive
        /// string equality, or null when there is none.
        /// </summary>
        private IULB_ItemRevision GetFootprintRevision(IInterfaces revisions, string footprintGuid)
        {
            return revisions.AsEnumerable<IULB_ItemRevision>()
                            .FirstOrDefault(r => r.GetGUID() == footprintGuid);
        }

        private bool PlaceOnline(ServerPlacementInfo info, string kind)
        {
            // Blocks the calling thread until the footprint file path has resolved.
            var commandArguments = GetPlacementCommandArgumentsAsync(kind, info).Result;
            // The arguments are sent by ref to the IntegratedLibrary module for the current view.
            // The method returns true whatever the command does.
            DXP.Utils.MessageRouterSendCommandToModule("IntegratedLibrary:PlaceComponent", ref commandArguments, GlobalVars.Client.GetCurrentView());
            return true;
        }

        private IDragDropObject GetDragDropSchOnline(ServerPlacementInfo info, ILibraryServer libraryServer)
        {
            // Running the lookup on the thread pool with ConfigureAwait(false) keeps its
            // continuation off the caller's synchronization context, which the blocking .Result
            // would otherwise hold up.
            var footprintName = Task.Run(async () => await GetFootprintNameAsync(info.SelectedFootprint).ConfigureAwait(false)).Result;
            return libraryServer.GetDragDropLibraryComponent($"VaultGUID={info.ServerGuid}|RevisionGUID={info.RevisionGuid}|PartId={info.SelectedSymbol.PartNumber}|CurFootPrint={footprintName}", "SCHLIB");
        }

        /// <summary>
        /// Builds a vault drag object for a PCB preview from the component's GUID and HRID, the
        /// preview's GUID and name, and the PCB content type.
        /// </summary>
        private IDragDropObject GetDragDropPcbOnline(ServerPlacementInfo info, ILibraryServer libraryServer, Preview preview)
        {
            return libraryServer.GetDragDropVaultComponent(
                    info.ServerGuid,
                    info.ComponentGuid,
                    info.ComponentHrid,
                    preview.Guid,
                    preview.Name,
                    PcbContentTypeGuid,
                    null,
                    null);
        }

        /// <summary>
        /// Copies the resolved info onto the offline drag object. SetDataReady(true) comes last, so
        /// if validation throws, the object is never marked ready, although its parameters may
        /// already be set.
        /// </summary>
        private void FillDragDropSchOffline(IDragDropOfflineVaultComponent dragAndDropOfflineComponent, ServerPlacementInfo info)
        {
            if (dragAndDropOfflineComponent is IDragDropObjectParameters parametersDragAndDropComponent)
            {
                parametersDragAndDropComponent.SetAsString(StartTimeAsParameters(info));
            }
            GetRevisionsAndRevisionLinks(info, out var childRevisions, out var childItemRevisionLinks);
            ValidatePlacementInfo(info);

            dragAndDropOfflineComponent.SetVaultGUID(info.ServerGuid);
            dragAndDropOfflineComponent.SetVaultHRID(info.ServerName);
            dragAndDropOfflineComponent.SetRevision(ulbConverter.AluRevisionToUlb(info.ComponentRevision));
            dragAndDropOfflineComponent.SetChildRevisionList(childRevisions);
            dragAndDropOfflineComponent.SetChildRevisionLinkList(childItemRevisionLinks);
            dragAndDropOfflineComponent.SetPartID(info.SymbolPartIndex);
            dragAndDropOfflineComponent.SetFootprintGUID(info.FootprintGuid);
            // The configuration folder is set only when present; otherwise the object keeps
            // whatever folder it already had.
            if (info.ConfigVisibilityFolder != null)
            {
                dragAndDropOfflineComponent.SetConfigVisibilityFolder(ulbConverter.AluFolderToUlb(info.ConfigVisibilityFolder));
            }
            dragAndDropOfflineComponent.SetDataReady(true);
        }

        private IDragDropOfflineVaultComponent GetDragDropSchPcbOffline(Task<ServerPlacementInfo> info, ILibraryServer libraryServer)
        {
            var dragAndDropOfflineComponent = libraryServer.GetDragDropOfflineVaultComponent();
            // The fill runs as a continuation on the caller's synchronization context.
            // TaskScheduler.FromCurrentSynchronizationContext throws when there is none, so this
            // must be called from a thread that has one. The continuation also runs when the info
            // task faulted, in which case info.Result rethrows inside it.
            info.ContinueWith(FillDragAndDropDetails(info, dragAndDropOfflineComponent), TaskScheduler.FromCurrentSynchronizationContext());
            return dragAndDropOfflineComponent;
        }

        private Action<Task<ServerPlacementInfo>> FillDragAndDropDetails(Task<ServerPlacementInfo> info, IDragDropOfflineVaultComponent dragAndDropOfflineComponent)
        {
            // The continuation ignores its argument and reads info.Result, which is the same task
            // that has just completed, so the read does not block.
            return _ =>
            {
                FillDragDropSchOffline(dragAndDropOfflineComponent, info.Result);
            };
        }

        /// <summary>
        /// Checks run in order, revision then symbol file then footprint file, and the first
        /// failure throws. Each file check blocks on the async file path.
        /// </summary>
        private void ValidatePlacementInfo(ServerPlacementInfo info)
        {
            if (info.ComponentRevision == null)
            {
                throw new Exception("Revision not found");
            }

            if (info.SelectedSymbol != null && !File.Exists(info.SelectedSymbol.FilePath.Value.Result))
            {
                throw new Exception("Selected Symbol file not found");
            }

            if (info.SelectedFootprint != null && !File.Exists(info.SelectedFootprint.FilePath.Value.Result))
            {
                throw new Exception("Selected Footprint file not found");
            }
        }
    }
}
