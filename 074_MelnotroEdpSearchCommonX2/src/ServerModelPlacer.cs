/*
 * Places a simulation model into a schematic, or builds a drag object for it. PlaceAsync starts
 * the library server, rejects documents where placement is not possible and info without a model
 * revision GUID, then calls PlaceModel. PlaceModel accepts only schematic documents. For dragging,
 * the placement info is awaited first and then wrapped, with the drag image and source element, in
 * a DragDropServerModel.
 */
using System;
using System.Threading.Tasks;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Edp.Search.Common.X2.DragDropObjects;
using RT_DragDrop;

namespace Melnotro.Edp.Search.Common.X2
{
    public sealed class ServerModelPlacer : AbstractComponentPlacer<ServerModelPlacementInfo>
    {
        private IUlbConverter ulbConverter;

        public ServerModelPlacer(IUlbConverter ulbConverter)
        {
            this.ulbConverter = ulbConverter;
        }

        public override Task PlaceAsync(ServerModelPlacementInfo info)
        {
            // The server is started before the checks, so it is also started when placement is
            // then refused.
            DXP.GlobalVars.Client.StartServer("LibraryInterface");
            var kind = GetDocumentKind();
            if (!IsPlacementPosible(kind) || info.ModelRevisionGuid == null)
            {
                return Task.FromResult(false);
            }
            return Task.FromResult(PlaceModel(info, kind));
        }

        /// <summary>
        /// Unlike the component placer, this awaits the info before returning, so the caller
        /// receives a drag object only once its data is complete.
        /// </summary>
        protected override async Task<IDragDropObject> GetDragDropObjectAsync(Task<ServerModelPlacementInfo> info, DragAndDropDetails dragAndDropDetails)
        {
            var dragDropObject = await CreateDragDropObject(info, dragAndDropDetails);
            return dragDropObject;
        }

        private async Task<RT_DragDrop2.IDragDropServerModel> CreateDragDropObject(Task<ServerModelPlacementInfo> info, DragAndDropDetails dragAndDropDetails)
        {
            var placementInfo = await info;

            return new DragDropServerModel(
                dragAndDropDetails.DragImage,
                dragAndDropDetails.SourceElement,
                ulbConverter.AluRevisionToUlb(placementInfo.ModelRevision),
                placementInfo.ServerGuid,
                placementInfo.ServerName,
                StartTimeAsParameters(placementInfo),
                placementInfo.ModelKind,
                placementInfo.IsOfflineMode);
        }

        private bool PlaceModel(ServerModelPlacementInfo info, string kind)
        {
            // Only schematics take models; any other kind returns false even if IsPlacementPosible
            // accepted it.
            if (kind != SchKind)
            {
                return false;
            }

            var library = EDP.Utils.GetLibraryInterface();
            if (library == null)
            {
                return false;
            }

            // The converted revision, server identity, offline flag and start-time parameters are
            // passed straight to the library's simulation model placement, and its result is
            // returned.
            var modelRevision = ulbConverter.AluRevisionToUlb(info.ModelRevision);
            return library.PlaceSimModelIntoSchematic(info.ServerGuid, info.ServerName, modelRevision, info.IsOfflineMode, StartTimeAsParameters(info));
        }
    }
}
