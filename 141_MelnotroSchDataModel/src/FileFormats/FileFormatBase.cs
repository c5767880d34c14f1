using System;
using Melnotro.Sch.DataModel.Events;
using Melnotro.Sch.Interfaces;
using OccProxy_DotNet;

namespace Melnotro.Sch.DataModel.FileFormats
{
    using Rt_Schematic = RT_SchDataModel.Rt_Schematic;
    /// <summary>
    /// Base for one file format version. It routes each design object to its own Export or Import
    /// routine by object ID, and notifies the object's owner before and after each transfer. Adding
    /// an object type takes an abstract Export/Import pair plus a case in both switches below. A
    /// type missing from either switch fails at run time with an ApplicationException, not at
    /// compile time.
    /// </summary>
    public abstract class FileFormatBase : IFileFormat
    {
        /// <summary>
        /// One event instance per thread, shared by every FileFormatBase subclass on that thread.
        /// It is reused and updated in place on every notification, so a handler must not keep the
        /// reference past HandleEvent. A nested export or import on the same thread hands the same
        /// instance over again with new values.
        /// </summary>
        [ThreadStatic]
        private static SchDataImportExportEvent schEvent;

        /// <summary>
        /// Fixed at construction and passed into every event this instance raises, so owners can
        /// tell template transfers from ordinary ones.
        /// </summary>
        private readonly bool asTemplate;

        /// <summary>
        /// Read on every notification rather than cached, and put into the shared event together
        /// with asTemplate.
        /// </summary>
        protected abstract RT_SchDataModel.TFileFormatVersion GetVersion();

        protected abstract void ExportArc(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportArc(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportEllipticalArc(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportEllipticalArc(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportPie(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportPie(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportEllipse(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportEllipse(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportErrorMarker(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportErrorMarker(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportClipBoard(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportClipBoard(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportPin(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportPin(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportPort(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportPort(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportJunction(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportJunction(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportLabel(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportLabel(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportHyperlink(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportHyperlink(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportNetLabel(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportNetLabel(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportSheetFileName(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportSheetFileName(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportSheetName(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportSheetName(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportPolygon(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportPolygon(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportPolyline(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportPolyline(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportBezier(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportBezier(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportWire(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportWire(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportBus(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportBus(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportParameter(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportParameter(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportDesignator(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportDesignator(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportPower(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportPower(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportHarnessSplice(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportHarnessSplice(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportCrossSheetConnector(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportCrossSheetConnector(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportNoERC(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportNoERC(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportRectangle(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportRectangle(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportRoundRectangle(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
		protected abstract void ImportRoundRectangle(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportImage(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportImage(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportLine(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportLine(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportBusEntry(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportBusEntry(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportTaskHolder(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportTaskHolder(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportTextFrame(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportTextFrame(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportSheetEntry(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportSheetEntry(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportHarnessEntry(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportHarnessEntry(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportSymbol(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportSymbol(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportProbe(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportProbe(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportSheetSymbol(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportSheetSymbol(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportHighLevelCodeEntry(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportHighLevelCodeEntry(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportHighLevelCodeSymbol(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportHighLevelCodeSymbol(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportHarnessConnectorType(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportHarnessConnectorType(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportHarnessConnector(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportHarnessConnector(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportRTFLink(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportRTFLink(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportCompileMask(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportCompileMask(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportNote(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportNote(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportMapDefiner(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportMapDefiner(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportImplementationMap(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportImplementationMap(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportImplementation(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportImplementation(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportImplementationList(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportImplementationList(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportParameterList(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportParameterList(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportSignalHarness(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportSignalHarness(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportParameterSet(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportParameterSet(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportTemplate(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportTemplate(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportBlanket(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportBlanket(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportRichTextDocument(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportRichTextDocument(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportComponent(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportComponent(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportLibrary(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportLibrary(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportSheet(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportSheet(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);

        protected abstract void ExportHarnessWiringDiagram(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);
        protected abstract void ImportHarnessWiringDiagram(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);

        protected abstract void ExportHarnessLayoutDrawing(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);
        protected abstract void ImportHarnessLayoutDrawing(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);

        protected abstract void ExportHarnessComponent(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);
        protected abstract void ImportHarnessComponent(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);

        protected abstract void ExportHarnessWire(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);
        protected abstract void ImportHarnessWire(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);

        protected abstract void ExportHarnessLayoutLabel(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);
        protected abstract void ImportHarnessLayoutLabel(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);

        protected abstract void ExportHarnessLayoutConnectionPoint(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);
        protected abstract void ImportHarnessLayoutConnectionPoint(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);

        protected abstract void ExportHarnessBundle(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);
        protected abstract void ImportHarnessBundle(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);

        protected abstract void ExportHarnessLogicalSignal(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);
        protected abstract void ImportHarnessLogicalSignal(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);

        protected abstract void ExportHarnessPin(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);
        protected abstract void ImportHarnessPin(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);

        protected abstract void ExportHarnessWireLabel(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);
        protected abstract void ImportHarnessWireLabel(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);

        protected abstract void ExportHarnessWireData(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);
        protected abstract void ImportHarnessWireData(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);

        protected abstract void ExportHarnessSpliceData(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);
        protected abstract void ImportHarnessSpliceData(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);

        protected abstract void ExportHarnessShield(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);
        protected abstract void ImportHarnessShield(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);

        protected abstract void ExportHarnessTwist(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);
        protected abstract void ImportHarnessTwist(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);

        protected abstract void ExportHarnessNoConnect(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);
        protected abstract void ImportHarnessNoConnect(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);

        protected abstract void ExportHarnessNoConnectData(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);
        protected abstract void ImportHarnessNoConnectData(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);

        protected abstract void ExportHarnessShieldData(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);
        protected abstract void ImportHarnessShieldData(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);

        protected abstract void ExportHarnessTwistData(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);
        protected abstract void ImportHarnessTwistData(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);

        protected abstract void ExportHarnessCable(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);
        protected abstract void ImportHarnessCable(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);

        protected abstract void ExportHarnessCableData(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);
        protected abstract void ImportHarnessCableData(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);

        protected abstract void ExportImageParameter(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);
        protected abstract void ImportImageParameter(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);

        protected abstract void ExportHarnessAssociatedParts(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);
        protected abstract void ImportHarnessAssociatedParts(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);

        protected abstract void ExportLineView(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);
        protected abstract void ImportLineView(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);

        protected abstract void ImportHarnessLayoutCovering(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);
        protected abstract void ExportHarnessLayoutCovering(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);
        
        protected abstract void ImportObjectDefinition(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);
        protected abstract void ExportObjectDefinition(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);

        protected abstract void ImportHarnessWireBreak(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);
        protected abstract void ExportHarnessWireBreak(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);
        protected abstract void ExportAssociatedObjects(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);
        protected abstract void ImportAssociatedObjects(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);
        
        protected abstract void ExportElectronicsSystemDesignDocument(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportElectronicsSystemDesignDocument(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportFunctionalBlock(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportFunctionalBlock(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportFunctionalConnectionLine(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportFunctionalConnectionLine(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportFunctionalTextFrame(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportFunctionalTextFrame(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportSchematicBlock(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportSchematicBlock(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportReuseSheetSymbol(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportReuseSheetSymbol(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportReuseBlockImplementationInfo(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportReuseBlockImplementationInfo(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);

        /// <summary>
        /// By default the instance is not a template format. Pass true to flag every event it
        /// raises as a template transfer.
        /// </summary>
        protected FileFormatBase(bool asTemplate= false)
        {
            this.asTemplate = asTemplate;
        }

        /// <summary> Export object to the file.</summary>
        /// <param name="argSerializer"> Target serialization interface.</param>
        /// <param name="argObject"> Object to be exported.
        /// Throws exception if object ID isn't supported by this file format.</param>
        public void ExportToFile(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject)
        {
            // Null serializer or object is a silent no-op. No events are raised and no exception
            // is thrown.
            if(argSerializer == null || argObject == null)
                return;
            
            // Code 1 is raised before the export, and code 2 after it. If an owner handler throws
            // on code 1, the export does not run and code 2 is not raised.
            ThrowEvent(argObject, 1);
            try
            {
                ExportToFileByObjectId(argSerializer, argObject);
            }
            finally
            {
                // Raised in finally, so the owner gets the after-export notice even when the
                // per-object routine throws or the object type is unsupported.
                ThrowEvent(argObject, 2);
            }
        }
        
        /// <summary> Import file into the object.</summary>
        /// <param name="argSerializer"> Source serialization interface.</param>
        /// <param name="argObject"> Target object.
        /// Throws exception if object ID isn't supported by this file format.</param>
        public void ImportFromFile(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject)
        {
            // Null serializer or object is a silent no-op. No events are raised and no exception
            // is thrown.
            if(argSerializer == null || argObject == null)
                return;
            
            // Code 3 is raised before the import, and code 4 after it. If an owner handler throws
            // on code 3, the import does not run and code 4 is not raised.
            ThrowEvent(argObject, 3);
            try
            {
                ImportFromFileByObjectId(argSerializer, argObject);
            }
            finally
            {
                // Raised in finally, so the owner gets the after-import notice even when reading
                // fails or the object type is unsupported.
                ThrowEvent(argObject, 4);
            }
        }

        /// <summary>
        /// Creates this thread's event on first use and updates it in place on later calls, so no
        /// new event is allocated per notification.
        /// </summary>
        private static SchDataImportExportEvent GetEvent(RT_SchDataModel.TFileFormatVersion version, bool asTemplate)
        {
            if(schEvent == null)
                schEvent = new SchDataImportExportEvent(version, asTemplate);
            else
                schEvent.Update(version, asTemplate);
            return schEvent;
        }

        /// <summary>
        /// Only owners that implement IDataObjectEventsProcessor are notified. A null owner, or one
        /// of any other type, is skipped without error. The event is still fetched and updated
        /// either way.
        /// </summary>
        protected void ThrowEvent(RT_SchDataModel.ISchDataObject obj, int code)
        {
            var @event = GetEvent(GetVersion(), asTemplate);
            ((obj.GetOwner()) as EngineObjects.Interfaces.IDataObjectEventsProcessor)?.HandleEvent(code, @event);
        }

        /// <summary>
        /// Every supported object ID must appear here and, in step, in ImportFromFileByObjectId.
        /// Otherwise an object can be written but not read back, or the reverse.
        /// </summary>
        private void ExportToFileByObjectId(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject)
        {
            switch (argObject.GetObjectID())
            {
                case Rt_Schematic.eObjectId_Arc:
                    ExportArc(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_EllipticalArc:
                    ExportEllipticalArc(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Pie:
                    ExportPie(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Ellipse:
                    ExportEllipse(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_ErrorMarker:
                    ExportErrorMarker(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_ClipBoard:
                    ExportClipBoard(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Pin:
                    ExportPin(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Port:
                    ExportPort(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Junction:
                    ExportJunction(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Label:
                    ExportLabel(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Hyperlink:
                    ExportHyperlink(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_NetLabel:
                    ExportNetLabel(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_SheetFileName:
                    ExportSheetFileName(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_SheetName:
                    ExportSheetName(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Polygon:
                    ExportPolygon(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Polyline:
                    ExportPolyline(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Bezier:
                    ExportBezier(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Wire:
                    ExportWire(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Bus:
                    ExportBus(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Parameter:
                    ExportParameter(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Designator:
                    ExportDesignator(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Power:
                    ExportPower(argSerializer, argObject);
                    break;
              
                case Rt_Schematic.eObjectId_CrossSheetConnector:
                    ExportCrossSheetConnector(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_NoERC:
                    ExportNoERC(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Rectangle:
                    ExportRectangle(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_RoundRectangle:
                    ExportRoundRectangle(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Image:
                    ExportImage(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Line:
                    ExportLine(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_BusEntry:
                    ExportBusEntry(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_TaskHolder:
                    ExportTaskHolder(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_TextFrame:
                    ExportTextFrame(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_SheetEntry:
                    ExportSheetEntry(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessEntry:
                    ExportHarnessEntry(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Symbol:
                    ExportSymbol(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Probe:
                    ExportProbe(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_SheetSymbol:
                    ExportSheetSymbol(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HighLevelCodeEntry:
                    ExportHighLevelCodeEntry(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HighLevelCodeSymbol:
                    ExportHighLevelCodeSymbol(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessConnectorType:
                    ExportHarnessConnectorType(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessConnector:
                    ExportHarnessConnector(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_RTFLink:
                    ExportRTFLink(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_CompileMask:
                    ExportCompileMask(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Note:
                    ExportNote(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_MapDefiner:
                    ExportMapDefiner(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_ImplementationMap:
                    ExportImplementationMap(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Implementation:
                    ExportImplementation(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_ImplementationList:
                    ExportImplementationList(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_ParameterList:
                    ExportParameterList(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_SignalHarness:
                    ExportSignalHarness(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_ParameterSet:
                    ExportParameterSet(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Template:
                    ExportTemplate(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Blanket:
                    ExportBlanket(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_RichTextDocument:
                    ExportRichTextDocument(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Component:
                    ExportComponent(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Library:
                    ExportLibrary(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Sheet:
                    ExportSheet(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessWiringDiagram:
                    ExportHarnessWiringDiagram(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessLayoutDrawing:
                    ExportHarnessLayoutDrawing(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessComponent:
                    ExportHarnessComponent(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessWire:
                    ExportHarnessWire(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessSplice:
                    ExportHarnessSplice(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessLayoutLabel:
                    ExportHarnessLayoutLabel(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessLayoutConnectionPoint:
                    ExportHarnessLayoutConnectionPoint(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessBundle:
                    ExportHarnessBundle(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessLogicalSignal:
                    ExportHarnessLogicalSignal(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessPin:
                    ExportHarnessPin(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessWireLabel:
                    ExportHarnessWireLabel(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessWireData:
                    ExportHarnessWireData(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessSpliceData:
                    ExportHarnessSpliceData(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessShield:
                    ExportHarnessShield(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessTwist:
                    ExportHarnessTwist(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessNoConnect:
                    ExportHarnessNoConnect(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessNoConnectData:
                    ExportHarnessNoConnectData(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessShieldData:
                    ExportHarnessShieldData(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessTwistData:
                    ExportHarnessTwistData(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessCable:
                    ExportHarnessCable(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessCableData:
                    ExportHarnessCableData(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_ImageParameter:
                    ExportImageParameter(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessAssociatedParts:
                    ExportHarnessAssociatedParts(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_LineView:
                    ExportLineView(argSerializer, argObject);
                    break;
                // Embedded libraries share the Library routine, so both are written in the same
                // layout.
                case Rt_Schematic.eObjectId_EmbeddedLibrary:
                    ExportLibrary(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessLayoutCovering:
                    ExportHarnessLayoutCovering(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_ObjectDefinition:
                    ExportObjectDefinition(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessWireBreak:
                    ExportHarnessWireBreak(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_AssociatedObjects:
                    ExportAssociatedObjects(argSerializer, argObject);
                    break;
               
                case Rt_Schematic.eObjectId_ElectronicsSystemDesignDocument:
                    ExportElectronicsSystemDesignDocument(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_FunctionalBlock:
                    ExportFunctionalBlock(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_FunctionalConnectionLine:
                    ExportFunctionalConnectionLine(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_FunctionalTextFrame:
                    ExportFunctionalTextFrame(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_SchematicBlock:
                    ExportSchematicBlock(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_ReuseSheetSymbol:
                    ExportReuseSheetSymbol(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_ReuseBlockImplementationInfo:
                    ExportReuseBlockImplementationInfo(argSerializer, argObject);
                    break;
                // Unknown IDs throw. ExportToFile still raises the after-export event from its
                // finally block.
                default:
                    throw new ApplicationException($"Export of object type {argObject.GetObjectID()} is not supported");
            } 
        }
        
        /// <summary>
        /// Mirror of ExportToFileByObjectId. Each case must call the Import counterpart of the same
        /// routine used there, so that what is written is read back.
        /// </summary>
        private void ImportFromFileByObjectId(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject)
        {
            switch (argObject.GetObjectID())
            {
                case Rt_Schematic.eObjectId_Arc:
                    ImportArc(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_EllipticalArc:
                    ImportEllipticalArc(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Pie:
                    ImportPie(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Ellipse:
                    ImportEllipse(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_ErrorMarker:
                    ImportErrorMarker(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_ClipBoard:
                    ImportClipBoard(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Pin:
                    ImportPin(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Port:
                    ImportPort(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Junction:
                    ImportJunction(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Label:
                    ImportLabel(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Hyperlink:
                    ImportHyperlink(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_NetLabel:
                    ImportNetLabel(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_SheetFileName:
                    ImportSheetFileName(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_SheetName:
                    ImportSheetName(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Polygon:
                    ImportPolygon(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Polyline:
                    ImportPolyline(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Bezier:
                    ImportBezier(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Wire:
                    ImportWire(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Bus:
                    ImportBus(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Parameter:
                    ImportParameter(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Designator:
                    ImportDesignator(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Power:
                    ImportPower(argSerializer, argObject);
                    break;
               
                case Rt_Schematic.eObjectId_CrossSheetConnector:
                    ImportCrossSheetConnector(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_NoERC:
                    ImportNoERC(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Rectangle:
                    ImportRectangle(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_RoundRectangle:
                    ImportRoundRectangle(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Image:
                    ImportImage(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Line:
                    ImportLine(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_BusEntry:
                    ImportBusEntry(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_TaskHolder:
                    ImportTaskHolder(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_TextFrame:
                    ImportTextFrame(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_SheetEntry:
                    ImportSheetEntry(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessEntry:
                    ImportHarnessEntry(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Symbol:
                    ImportSymbol(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Probe:
                    ImportProbe(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_SheetSymbol:
                    ImportSheetSymbol(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HighLevelCodeEntry:
                    ImportHighLevelCodeEntry(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HighLevelCodeSymbol:
                    ImportHighLevelCodeSymbol(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessConnectorType:
                    ImportHarnessConnectorType(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessConnector:
                    ImportHarnessConnector(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_RTFLink:
                    ImportRTFLink(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_CompileMask:
                    ImportCompileMask(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Note:
                    ImportNote(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_MapDefiner:
                    ImportMapDefiner(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_ImplementationMap:
                    ImportImplementationMap(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Implementation:
                    ImportImplementation(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_ImplementationList:
                    ImportImplementationList(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_ParameterList:
                    ImportParameterList(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_SignalHarness:
                    ImportSignalHarness(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_ParameterSet:
                    ImportParameterSet(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Template:
                    ImportTemplate(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Blanket:
                    ImportBlanket(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_RichTextDocument:
                    ImportRichTextDocument(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Component:
                    ImportComponent(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Library:
                    ImportLibrary(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_Sheet:
                    ImportSheet(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessWiringDiagram:
                    ImportHarnessWiringDiagram(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessLayoutDrawing:
                    ImportHarnessLayoutDrawing(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessComponent:
                    ImportHarnessComponent(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessWire:
                    ImportHarnessWire(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessSplice:
                    ImportHarnessSplice(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessLayoutLabel:
                    ImportHarnessLayoutLabel(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessLayoutConnectionPoint:
                    ImportHarnessLayoutConnectionPoint(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessBundle:
                    ImportHarnessBundle(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessLogicalSignal:
                    ImportHarnessLogicalSignal(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessPin:
                    ImportHarnessPin(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessWireLabel:
                    ImportHarnessWireLabel(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessWireData:
                    ImportHarnessWireData(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessSpliceData:
                    ImportHarnessSpliceData(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessShield:
                    ImportHarnessShield(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessTwist:
                    ImportHarnessTwist(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessNoConnect:
                    ImportHarnessNoConnect(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessNoConnectData:
                    ImportHarnessNoConnectData(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessShieldData:
                    ImportHarnessShieldData(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessTwistData:
                    ImportHarnessTwistData(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessCable:
                    ImportHarnessCable(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessCableData:
                    ImportHarnessCableData(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_ImageParameter:
                    ImportImageParameter(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessAssociatedParts:
                    ImportHarnessAssociatedParts(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_LineView:
                    ImportLineView(argSerializer, argObject);
                    break;
                // Embedded libraries are read with the Library routine, matching the export side.
                case Rt_Schematic.eObjectId_EmbeddedLibrary:
                    ImportLibrary(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessLayoutCovering:
                    ImportHarnessLayoutCovering(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_ObjectDefinition:
                    ImportObjectDefinition(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_HarnessWireBreak:
                    ImportHarnessWireBreak(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_AssociatedObjects:
                    ImportAssociatedObjects(argSerializer, argObject);
                    break;
                
                case Rt_Schematic.eObjectId_ElectronicsSystemDesignDocument:
                    ImportElectronicsSystemDesignDocument(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_FunctionalBlock:
                    ImportFunctionalBlock(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_FunctionalConnectionLine:
                    ImportFunctionalConnectionLine(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_FunctionalTextFrame:
                    ImportFunctionalTextFrame(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_SchematicBlock:
                    ImportSchematicBlock(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_ReuseSheetSymbol:
                    ImportReuseSheetSymbol(argSerializer, argObject);
                    break;
                case Rt_Schematic.eObjectId_ReuseBlockImplementationInfo:
                    ImportReuseBlockImplementationInfo(argSerializer, argObject);
                    break;
                // Unknown IDs throw. ImportFromFile still raises the after-import event from its
                // finally block.
                default:
                    throw new ApplicationException($"Import of object type {argObject.GetObjectID()} is not supported");
            } 
        }
    }
}
