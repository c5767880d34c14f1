/*
 * Places a component from a local integrated library, either by sending a PlaceComponent command
 * to the IntegratedLibrary module or by building a drag-and-drop object. PlaceAsync checks the
 * document kind and component GUID, builds a parameter list, lets the place behavior offer a
 * library install for file-based searches, and then sends the command against the current view.
 * For drag and drop, symbol and footprint parameter strings are built concurrently as
 * pipe-separated key=value text and passed to the library server. Without symbol parameters, no
 * drag starts.
 */
using System;
using System.Threading.Tasks;
using Melnotro.Dxp.Classes;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Component;
using RT_IntegratedLibrary;

namespace Melnotro.Edp.Search.Common.X2
{
    public sealed class LocalLibraryComponentPlacer : AbstractComponentPlacer<LocalLibraryPlacementInfo>
    {
        private readonly IPlaceBehavior<LocalLibraryPlacementInfo> placeBehavior;

        public LocalLibraryComponentPlacer(IPlaceBehavior<LocalLibraryPlacementInfo> placeBehavior)
        {
            this.placeBehavior = placeBehavior;
        }

        private string GetComponentSymbolExtParameters(LocalLibraryPlacementInfo info)
        {
            var dataReader = IntegratedLibrary.GlobalVars.IntegratedLibraryServer?.GetDataReader();
            // Gives an empty string when there is no library server, no data reader, or a null
            // result.
            return dataReader?.GetComponentSymbolExtParameters(
                info.LibraryGuid,
                info.ComponentGuid) ?? string.Empty;
        }

        /// <summary>
        /// PartId is added only when a symbol is selected, and ModelGUID only when a footprint is
        /// selected. The result is an already-completed task.
        /// </summary>
        private Task<string> GetPlacementCommandArgumentsAsync(string kind, LocalLibraryPlacementInfo info)
        {
            var parameters = new DXP.ParameterList();
            parameters.AddParameter("StartTime", info.StartTime.ToString("o"));
            parameters.AddParameter("LibraryGUID", info.LibraryGuid);
            parameters.AddParameter("ComponentGUID", info.ComponentGuid);
            if (info.SelectedSymbol != null)
                parameters.AddParameter("PartId", (float)info.SymbolPartIndex);
            if (info.SelectedFootprint != null)
                parameters.AddParameter("ModelGUID", info.FootprintGuid);
            parameters.AddParameter("FileBased", info.FileBasedSearch, true);

            return Task.FromResult(parameters.ToString());
        }

        public override async Task PlaceAsync(LocalLibraryPlacementInfo info)
        {
            var documentKind = GetDocumentKind();
            // Placement stops silently when the document kind is not allowed or the component GUID
            // is null.
            if(!(IsPlacementPosible(documentKind) && info.ComponentGuid != null))
                return;
            
            var argument = await GetPlacementCommandArgumentsAsync(documentKind, info);

            // The install question comes before the command is sent, and only for file-based
            // searches.
            if (info.FileBasedSearch)
                placeBehavior.PlaceComponent(info.LibraryGuid);

            // The argument string is passed by ref to the module command, targeting the current
            // view.
            DXP.Utils.MessageRouterSendCommandToModule("IntegratedLibrary:PlaceComponent", ref argument, DXP.GlobalVars.Client.GetCurrentView());
        }

        protected override async Task<RT_DragDrop.IDragDropObject> GetDragDropObjectAsync(Task<LocalLibraryPlacementInfo> info, DragAndDropDetails dragAndDropDetails)
        {
            // The placement info is awaited first, so a slow producer delays the library server
            // check.
            var searchInfo = await info;

            var ilServer = IntegratedLibrary.GlobalVars.IntegratedLibraryServer;
            if (ilServer == null)
                return null;

            var symbolParametersTask = GetSymbolParameters(searchInfo);
            var footprintParametersTask = GetFootprintParameters(searchInfo);
            // Task.WhenAll keeps the argument order, so results[0] is the symbol string and
            // results[1] is the footprint string.
            var results = await Task.WhenAll(symbolParametersTask, footprintParametersTask);

            string symbolParameters = results[0];
            string footprintParameters = results[1];

            // No selected symbol means null symbol parameters and no drag. Footprint parameters
            // may be null and are passed on unchanged.
            if (string.IsNullOrEmpty(symbolParameters))
                return null;

            var dragObject = ilServer.CreateComponentPlaceDragDrop(
                false,
                searchInfo.ComponentGuid,
                searchInfo.LibraryGuid,
                searchInfo.FileBasedSearch,
                searchInfo.SymbolPartIndex,
                symbolParameters,
                footprintParameters);

            return dragObject;
        }

        private async Task<string> GetSymbolParameters(LocalLibraryPlacementInfo info)
        {
            if (info.SelectedSymbol == null)
                return null;

            // For example, with part index 2 the result begins "PartId=2|LibReference=", followed
            // by the symbol name and then the remaining keys. ToLower makes the flag "true" or
            // "false".
            string symbolParameters = $"PartId={info.SymbolPartIndex}";
            var symbolReference = info.SelectedSymbol.Name;
            var libraryGuid = info.LibraryGuid;
            var library = await info.SelectedSymbol.FilePath.Value;

            symbolParameters +=
                $"|LibReference={symbolReference}" +
                $"|LibraryGuid={libraryGuid}" +
                $"|Library={library}" +
                $"|FileBasedSearch={info.FileBasedSearch.ToString().ToLower()}" +
                $"|StartTime={info.StartTime:o}";

            if (info.SelectedFootprint != null)
                symbolParameters += "|CurFootPrint=" + info.SelectedFootprint.Name;
            var parameters = GetComponentSymbolExtParameters(info);
            // Extra parameters get a leading pipe only when non-empty, so no empty field is added.
            symbolParameters += !string.IsNullOrEmpty(parameters) ? "|" + parameters : "";

            return symbolParameters;
        }

        private async Task<string> GetFootprintParameters(LocalLibraryPlacementInfo info)
        {
            // Without a selected footprint, the result is null, which the drag-drop object
            // receives as is.
            if (info.SelectedFootprint == null)
                return null;

            var footprintReference = info.SelectedFootprint.Name;
            var filePath = await info.SelectedFootprint.FilePath.Value;

            string footprintParameters =
                $"Footprint={footprintReference}" +
                $"|FileName={filePath}" +
                $"|StartTime={info.StartTime:o}";

            return footprintParameters;
        }
    }
}
