/*
 * Connects a PCB board to a stackup document: it loads stackup data from the board, writes edited
 * data back, and tracks whether the board's master stack changed since the last sync.
 * GetDocumentDataImpl imports the board's stored XML container and the older layer model, and
 * returns the document built from the older model, combined with the container data when there is
 * any. Loading, MergeChanges and a successful save each record the master stack's StateID, which
 * IsPcbStateModified compares against. Document names derive from the board's file name, and the
 * PCB server is found or started lazily.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.ExtensibleLibraries;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Interactivity;
using Melnotro.Infrastructure.Interactivity.Confirmation;
using Melnotro.Infrastructure.Validation;
using Melnotro.LayerStackManager.Component;
using Melnotro.LayerStackManager.Implementation;
using Melnotro.LayerStackManager.Module.Common;
using Melnotro.LayerStackManager.Module.PcbIntegration.Import;
using Melnotro.LayerStackManager.Services;
using PCBInterfaces;

namespace Melnotro.LayerStackManager.Module.PcbIntegration
{
    internal class PcbStackupDataProvider : FileStackupDocumentDataProvider, IPcbLsmSynchronizationDataProvider
    {
        private const string RigidFlex2Mode = "PCB.RigidFlex2.0";

        /// <summary>
        /// Null until IsRigidFlex2 is first read; after that it caches the option value.
        /// </summary>
        private bool? isRigidFlex2;
        private readonly bool isPcbLibrary;

        private Providers.PcbLayerStackProviderManager providerManager;

        private readonly Lazy<RT_PCB.IPCB_ServerInterface> pcbServer;
        private readonly ILayerStackManagerComponent component;

        public PcbStackupDataProvider(RT_ClientServerInterface.IClient dxpClient, IPCB_Board4 pcbBoard, ILayerStackManagerComponent component,
            Providers.PcbLayerStackProviderManager providerManager,
            IStackupDocumentDataSerializer serializer, IInteractiveProcessFactory interactiveProcessFactory,
            ITypeMetadataProvider defaultLayerSchema, string filePath)
            : base(serializer, interactiveProcessFactory, false, false, filePath, null)
        {
            DxpClient = dxpClient;
            PcbBoard = pcbBoard;
            // Evaluated once at construction; false when there is no board.
            isPcbLibrary = pcbBoard?.GetState_IsLibrary() ?? false;
            DefaultLayerSchema = defaultLayerSchema;
            // Finding or starting the PCB server is deferred until PcbServer is first read, which
            // happens only when saving.
            pcbServer = new Lazy<RT_PCB.IPCB_ServerInterface>(GetPcbServer);
            this.component = component;
            this.providerManager = providerManager;

            // Unless filePath already equals DocumentFileName, the names are rebuilt from the
            // board's file name; filePath itself is not stored here.
            SetDocumentFileName(filePath);
        }

        public override int GetMetricPrecision()
        {
            return PcbPrecisionProvider.MetricDigits;
        }

        public override int GetImperialPrecision()
        {
            return PcbPrecisionProvider.ImperialDigits;
        }

        /// <summary>
        /// The board's display unit indexes the unit string table, with imperial used when there is
        /// no board.
        /// </summary>
        public override string UnitSystemDesignator => xPCBTypes.Consts.cUnitStrings[PcbBoard?.GetState_DisplayUnit() ?? RT_PCB.TUnit.eImperial];

        public bool IsRigidFlex2
        {
            get
            {
                // Read from the client's internal options on first access and cached for later
                // calls.
                if (!isRigidFlex2.HasValue)
                {
                    var options = DXP.GlobalVars.Client.GetInternalOptions();

                    if (!options.OptionExists(RigidFlex2Mode))
                        isRigidFlex2 = false;

                    isRigidFlex2 = options.ReadBoolean(RigidFlex2Mode);
                }

                return isRigidFlex2.Value;
            }
        }

        /// <summary>
        /// Only the file name part of the board's path is kept; the result is empty when there is
        /// no board or the board has no file name.
        /// </summary>
        public string PCBFileName => !String.IsNullOrEmpty(PcbBoard?.GetState_FileName()) ? Path.GetFileName(PcbBoard.GetState_FileName()) : String.Empty;

        public override bool IsPcbLibrary => isPcbLibrary;

        private RT_ClientServerInterface.IClient DxpClient { get; }

        public IPCB_Board4 PcbBoard { get; }

        private ITypeMetadataProvider DefaultLayerSchema { get; }

        private RT_PCB.IPCB_ServerInterface PcbServer => pcbServer.Value;

        private RT_PCB.IPCB_ServerInterface GetPcbServer()
        {
            if (DxpClient == null)
                return null;

            var pcbServer = DxpClient.GetServerModuleByName(@"PCB") as RT_PCB.IPCB_ServerInterface;

            // When the PCB server module is not loaded, it is started and looked up again; the
            // result can still be null.
            if (pcbServer == null)
            {
                DxpClient.StartServer(@"PCB");
                pcbServer = DxpClient.GetServerModuleByName(@"PCB") as RT_PCB.IPCB_ServerInterface;
            }
            return pcbServer;
        }

        public override void SetDocumentFileName(string filePath)
        {
            if (filePath == DocumentFileName)
                return;

            UpdateDocumentName();
        }

        private void UpdateDocumentName()
        {
            // Without a board the document names keep their previous values.
            if (PcbBoard == null)
                return;

            // For a board file "Board.PcbDoc" this gives "Board.PcbDoc.pcbstackup" and
            // "Board.PcbDoc [Stackup]".
            DocumentFileName = PCBFileName + @".pcbstackup";
            DocumentName = $@"{PCBFileName} [Stackup]";
        }
        
        protected override IStackupDocumentData GetDocumentDataImpl()
        {
            try
            {
                var importer = new PcbXmlContainerStackupImporter(PcbBoard, Serializer);
                // Returns the stackup data stored in the board's XML container, or null when there
                // is none.
                var data = importer.Import();

                //Compatibility: parse v1 PCB model
                var pcbImporter = new PcbStackupImporter(PcbBoard, DefaultLayerSchema as ITypeMetadataSource);
                var pcbData = pcbImporter.Import();
                // The older layer model is always imported, and its document is the one returned.
                var pcbDocument = component.CreateStackupDocument(new ReadOnlyStackupDocumentDataProvider(pcbData));

                var mapper = new DocumentMapper();

                if (data != null)
                {
                    // The container data is combined with pcbDocument through the mapper, and
                    // pcbDocument remains the returned result.
                    var document = component.CreateStackupDocument(new ReadOnlyStackupDocumentDataProvider(data));

                    // A container version that differs from the current one marks the data
                    // outdated; a null version does not.
                    if ((data.Version != null) && (data.Version != Const.CurrentContextVersion))
                        IsDataOutdated = true;

                    // Workaround: WindScribe 7939955
                    mapper.Merge(pcbDocument, document);
                }
                else
                {
                    // With no container data, the mapper applies defaults to the older-model
                    // document instead.
                    mapper.SetupDefaults(pcbDocument);
                }

                return pcbDocument;
            }
            finally
            {
                // Runs even when an import throws, so the state ID and names always reflect this
                // load attempt.
                UpdateBoardStateId();
                UpdateDocumentName();
            }
        }

        public IEnumerable<ILayerSpanData> GetUsedViasFromDocument(ILayerStack layerStack)
        {
            var importer = new PcbStackupImporter(PcbBoard, DefaultLayerSchema as ITypeMetadataSource);

            return importer.ImportUsedVias(layerStack);
        }

        /// <summary>
        /// True when the master stack's StateID differs from the value recorded at the last sync;
        /// before any sync it compares against 0.
        /// </summary>
        public bool IsPcbStateModified => !(lastPcbStateId == GetBoardStateId());

        public bool IsPcbLayerNamesModified(IStackupDocument stackupDocument)
        {
            // Layer IDs are converted to Guid so they match the keys of the document's default
            // stack layers.
            var pcbLayers = PcbBoard.GetMasterStackLayers<RT_PCB.IPCB_LayerObject2>().Select(l => new { Id=l.Id().ToGuid(), Name=l.GetState_LayerName() }).ToArray();

            foreach (var pcbLayer in pcbLayers)
            {
                ILayer layer;
                // Board layers with no matching document layer are ignored; only a differing name
                // on a shared ID returns true.
                if (stackupDocument.Stackup.DefaultStack.Layers.TryGetByKey(pcbLayer.Id, out layer))
                {
                    if (layer.Name != pcbLayer.Name)
                        return true;
                } 
            }
            return false;
        }

        public IStackupDocumentData MergeChanges(IStackupDocument stackupDocument)
        {
            // Re-imports the board's older layer model, combines it with the passed document
            // through the mapper, and returns the new document with the board state marked as
            // synced.
            var importer = new PcbStackupImporter(PcbBoard, DefaultLayerSchema as ITypeMetadataSource);
            var data = importer.Import();
            var document = component.CreateStackupDocument(new ReadOnlyStackupDocumentDataProvider(data));

            var mapper = new DocumentMapper();
            mapper.Merge(document, stackupDocument);

            UpdateBoardStateId();

            return document;
        }

        public override bool IsStackAssigned(Guid stackId)
        {
            // Without a board, only the base check applies.
            if (PcbBoard == null)
                return base.IsStackAssigned(stackId);

            // Iterates region objects on the multi-layer to find board regions that use the given
            // stack.
            var boardRegionIterator = PcbBoard.BoardIterator_Create();
            var searchBoard = new RT_PCB.TObjectSet();
            searchBoard.Set(RT_PCB.TObjectId.eRegionObject);
            boardRegionIterator.AddFilter_ObjectSet(searchBoard);

            var cLayers = new RT_PCB.TV6_LayerSet();
            cLayers.Set(RT_PCB.TV6_Layer.eV6_MultiLayer);
            boardRegionIterator.AddFilter_LayerSet(ref cLayers);

            boardRegionIterator.AddFilter_Method(RT_PCB.TIterationMethod.eProcessAll);

            var primitive = boardRegionIterator.FirstPCBObject();
            while (primitive != null)
            {
                if (primitive is RT_PCB.IPCB_BoardRegion boardRegion)
                {
                    // The stack ID is wrapped in braces and compared without case, so a Guid
                    // formats as "{xxxxxxxx-xxxx-...}" to match the board's ID string.
                    if (("{" + stackId + "}").Equals(boardRegion.GetState_LayerStack().Id(), StringComparison.InvariantCultureIgnoreCase))
                    {
                        return true;
                    }
                }
                primitive = boardRegionIterator.NextPCBObject();
            }
            // When no region uses the stack, the base check decides.
            return base.IsStackAssigned(stackId);
        }

        private int GetBoardStateId()
        {
            return PcbBoard.GetState_MasterStack().StateID();
        }

        public void UpdateBoardStateId()
        {
            lastPcbStateId = GetBoardStateId();
        }

        /// <summary>
        /// Zero until UpdateBoardStateId first runs.
        /// </summary>
        private int lastPcbStateId = 0;

        protected override void SaveDocumentDataImpl(IStackupDocumentData documentData)
        {
            var internalData = documentData as IStackupDocumentInternal;

            // Data that does not implement IStackupDocumentInternal throws ArgumentException
            // before anything is changed.
            if (internalData == null)
                throw new ArgumentException("documendData must implement IStackupDocumentInternal", nameof(documentData));

            // The board's provider is removed before validation, so it is removed even when the
            // export is refused.
            providerManager.RemoveProvider(PcbBoard);

            var exporter = new PcbStackupExporter(PcbServer, PcbBoard, internalData, Serializer);
            var validationResult = exporter.ValidateExportErrors();
            // On validation errors an error message is shown and the method returns without
            // exporting or updating the state ID.
            if(validationResult.HasErrors)
            {
                var exportErrorContext = new MessageProcessContext("Export Error", $"Can't export to PCB because of existing stack errors : \n{validationResult}", MessageType.Error);
                // When the factory returns no process, no message is shown.
                InteractiveProcessFactory.CreateFor<MessageProcessContext>(exportErrorContext)?.Run();
                return;
            }
            exporter.Export();

            // Recording the state after export keeps the export's own change to the board from
            // being reported by IsPcbStateModified.
            UpdateBoardStateId();
        }
    }
}
