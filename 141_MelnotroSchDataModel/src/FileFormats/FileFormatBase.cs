/*
 * Routes the export and import of schematic data objects to per-kind handlers that a concrete file
 * format supplies. A caller passes a serializer and an object to ExportToFile or ImportFromFile.
 * After a null check, a begin event goes to the object's owner and the object's ID picks one
 * abstract Export or Import method. An end event follows even when that method throws. Both events
 * carry the subclass's GetVersion result and the constructor's template flag in one event instance
 * kept per thread and reused, and IDs with no case end in an ApplicationException.
 */
using System;
using Melnotro.Sch.DataModel.Events;
using Melnotro.Sch.Interfaces;
using OccProxy_DotNet;

namespace Melnotro.Sch.DataModel.FileFormats
{
    /// <summary>
    /// Concrete formats derive from this class and must implement every abstract hook below plus
    /// GetVersion. The public entry points and both dispatch switches are non-virtual, so a
    /// subclass cannot add an object ID to the dispatch; it can only handle the IDs listed. A
    /// subclass can still raise extra events of its own through the protected ThrowEvent.
    /// </summary>
    public abstract class FileFormatBase : IFileFormat
    {
        /// <summary>
        /// Holds one event object per thread. Every FileFormatBase subclass on that thread shares
        /// it, because the field is static on this non-generic base. ThreadStatic gives each thread
        /// its own slot, which starts as null, so GetEvent creates the instance lazily. A field
        /// initializer would run only once for the type, not once per thread. Two threads importing
        /// at the same time therefore never see each other's version or template flag.
        /// </summary>
        [ThreadStatic]
        private static SchDataImportExportEvent schEvent;

        /// <summary>
        /// Set once at construction and copied into the event on every ThrowEvent call, so handlers
        /// can tell whether this format instance was created for template use. Nothing else in this
        /// class reads it, and it has no effect on which hook the switches select.
        /// </summary>
        private readonly bool asTemplate;

        /// <summary>
        /// Read on each ThrowEvent call. A successful ExportToFile or ImportFromFile therefore
        /// calls it twice, once for the begin event and once for the end event. The result goes
        /// straight into the shared event, so a subclass whose return value changes between calls
        /// changes what handlers see between begin and end.
        /// </summary>
        protected abstract RT_SchDataModel.TFileFormatVersion GetVersion();

        /// <summary>
        /// Each Export/Import pair below is one hook per object kind. The dispatcher hands each
        /// hook the serializer and object unchanged, after the null check and the begin event and
        /// before the end event. An exception thrown inside a hook still produces the end event and
        /// then reaches the caller of ExportToFile or ImportFromFile.
        /// </summary>
        protected abstract void ExportArc(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportArc(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        /// <summary>
        /// Reached for eEllipticalArc, which is a separate ID from eArc, so the dispatcher never
        /// routes elliptical arcs through ExportArc or ImportArc. Logic shared between the two
        /// kinds has to be called from both hooks.
        /// </summary>
        protected abstract void ExportEllipticalArc(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportEllipticalArc(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        /// <summary>
        /// Pie and ellipse, like the arcs, each have their own ID case. The switch does no grouping
        /// of shape kinds, so every shape needs its own pair even where the stored fields overlap.
        /// </summary>
        protected abstract void ExportPie(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportPie(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportEllipse(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportEllipse(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportErrorMarker(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportErrorMarker(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        /// <summary>
        /// Reached for the eClipBoardContainer ID. The hook name leaves out the word Container, so
        /// trace by ID rather than by name when working out which object kind lands here. The hook
        /// receives the container object itself.
        /// </summary>
        protected abstract void ExportClipBoard(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportClipBoard(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        /// <summary>
        /// ePin is separate from eHarnessPin, which dispatches to ExportHarnessPin and
        /// ImportHarnessPin further down, so schematic pins and harness pins never share a hook
        /// through this class.
        /// </summary>
        protected abstract void ExportPin(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportPin(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportPort(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportPort(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportJunction(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportJunction(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        /// <summary>
        /// eLabel, eNetLabel, eHarnessLayoutLabel and eHarnessWireLabel each have their own case.
        /// These label hooks are therefore independent of one another, and changing one does not
        /// affect how the others are written or read.
        /// </summary>
        protected abstract void ExportLabel(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportLabel(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportHyperlink(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportHyperlink(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportNetLabel(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportNetLabel(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        /// <summary>
        /// eSheetFileName and eSheetName are separate IDs with separate hooks, even though both sit
        /// on sheet symbols in the schematic model's naming.
        /// </summary>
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
        /// <summary>
        /// eWire is the schematic wire. eHarnessWire, eHarnessWireData and eHarnessWireBreak each
        /// reach their own pairs further down, so a harness wire never arrives at ExportWire or
        /// ImportWire from the dispatcher.
        /// </summary>
        protected abstract void ExportWire(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportWire(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        /// <summary>
        /// eBus and eBusEntry dispatch separately, so a bus entry object does not pass through
        /// ExportBus or ImportBus.
        /// </summary>
        protected abstract void ExportBus(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportBus(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        /// <summary>
        /// eParameter, eParameterList, eParameterSet and eImageParameter all dispatch to different
        /// hooks. For example, a parameter list object reaches ExportParameterList, not
        /// ExportParameter, and any per-item handling inside a list is the concern of that hook.
        /// </summary>
        protected abstract void ExportParameter(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportParameter(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportDesignator(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportDesignator(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        /// <summary>
        /// Reached for the ePowerObject ID. The shorter hook name is the only link between the two,
        /// so if either is renamed, the export and import switch cases must be updated together.
        /// </summary>
        protected abstract void ExportPower(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportPower(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        /// <summary>
        /// Declared here among the schematic shapes, but dispatched from the eHarnessSplice case in
        /// the harness block of each switch. Declaration order has no effect on which hook runs.
        /// eHarnessSpliceData has its own pair further down.
        /// </summary>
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
        /// <summary>
        /// eSymbol, eSheetSymbol, eHighLevelCodeSymbol and eReuseSheetSymbol each dispatch to their
        /// own pair, so a sheet symbol or a reuse sheet symbol does not pass through ExportSymbol
        /// or ImportSymbol.
        /// </summary>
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
        /// <summary>
        /// eHarnessConnectorType and eHarnessConnector are distinct IDs. The connector type and a
        /// connector each get their own hooks, selected purely by the ID the object reports.
        /// </summary>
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
        /// <summary>
        /// eMapDefiner, eImplementationMap, eImplementation and eImplementationsList each map one
        /// to one onto these neighbouring pairs. No case in the switches routes one of these IDs to
        /// another's hook.
        /// </summary>
        protected abstract void ExportImplementationMap(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportImplementationMap(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportImplementation(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportImplementation(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        /// <summary>
        /// Reached for eImplementationsList; the ID has a plural and the hook name a singular,
        /// which matters when searching for the case that calls this pair.
        /// </summary>
        protected abstract void ExportImplementationList(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportImplementationList(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportParameterList(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportParameterList(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportSignalHarness(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportSignalHarness(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportParameterSet(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportParameterSet(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        /// <summary>
        /// Chosen only when the object's ID is eTemplate. It is unrelated to the asTemplate
        /// constructor flag, which travels only inside the begin and end events and never affects
        /// dispatch.
        /// </summary>
        protected abstract void ExportTemplate(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportTemplate(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportBlanket(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportBlanket(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        /// <summary>
        /// eRichTextDocument and eRTFLink are separate IDs with separate pairs, so each kind is
        /// written and read by its own hook.
        /// </summary>
        protected abstract void ExportRichTextDocument(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportRichTextDocument(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        /// <summary>
        /// Reached for eSchComponent. Harness components use eHarnessComponent and the separate
        /// ExportHarnessComponent and ImportHarnessComponent pair.
        /// </summary>
        protected abstract void ExportComponent(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportComponent(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        /// <summary>
        /// The only hooks reached from two IDs. Both eSchLib and eObjectId_EmbeddedLibrary dispatch
        /// here, in export and in import alike. An implementation that must treat an embedded
        /// library differently has to check argObject.GetObjectID() itself.
        /// </summary>
        protected abstract void ExportLibrary(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportLibrary(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportSheet(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportSheet(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);

        /// <summary>
        /// Each harness pair from here down answers to a single harness ID, and the hook names
        /// mostly repeat the ID names. The exception is eHarnessCovering, which reaches the
        /// HarnessLayoutCovering pair further down.
        /// </summary>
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

        /// <summary>
        /// Each harness item with a Data counterpart (wire, splice, no-connect, shield, twist and
        /// cable) has two IDs and two pairs. For example, exporting a harness wire object reaches
        /// ExportHarnessWire but not ExportHarnessWireData through this class.
        /// </summary>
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

        /// <summary>
        /// eHarnessAssociatedParts and eAssociatedObjects are separate IDs. The second one reaches
        /// ExportAssociatedObjects and ImportAssociatedObjects, declared a few lines further down.
        /// </summary>
        protected abstract void ExportHarnessAssociatedParts(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);
        protected abstract void ImportHarnessAssociatedParts(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);

        protected abstract void ExportLineView(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);
        protected abstract void ImportLineView(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);

        /// <summary>
        /// Reached for eHarnessCovering, whose ID name lacks the Layout part. Import is declared
        /// before Export in this pair and the next two, which has no effect on dispatch.
        /// </summary>
        protected abstract void ImportHarnessLayoutCovering(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);
        protected abstract void ExportHarnessLayoutCovering(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);
        
        protected abstract void ImportObjectDefinition(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);
        protected abstract void ExportObjectDefinition(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);

        protected abstract void ImportHarnessWireBreak(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);
        protected abstract void ExportHarnessWireBreak(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);
        protected abstract void ExportAssociatedObjects(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);
        protected abstract void ImportAssociatedObjects(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject);
        
        /// <summary>
        /// These pairs serve the IDs that come last in each switch, after eAssociatedObjects. A new
        /// object kind needs a declaration here plus one case in each dispatcher; without a case,
        /// the default branch throws for it.
        /// </summary>
        protected abstract void ExportElectronicsSystemDesignDocument(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportElectronicsSystemDesignDocument(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportFunctionalBlock(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportFunctionalBlock(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportFunctionalConnectionLine(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportFunctionalConnectionLine(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportFunctionalTextFrame(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportFunctionalTextFrame(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        /// <summary>
        /// eSchematicBlock, eReuseSheetSymbol and eReuseBlockImplementationInfo each have their own
        /// pair; a reuse sheet symbol does not fall back to ExportSheetSymbol or ImportSheetSymbol.
        /// </summary>
        protected abstract void ExportSchematicBlock(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportSchematicBlock(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportReuseSheetSymbol(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportReuseSheetSymbol(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ExportReuseBlockImplementationInfo(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);
        protected abstract void ImportReuseBlockImplementationInfo(RT_SchDataModel.ISchDataSerializer  argSerializer, RT_SchDataModel.ISchDataObject  argObject);

        /// <summary>
        /// Protected, so only subclasses construct a format. Leaving the argument out gives false.
        /// The flag cannot change afterwards, so one format object reports the same template flag
        /// in every event it raises.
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
            // A null serializer or null object makes the call a silent no-op: no events reach the
            // owner and nothing is thrown. The unsupported-ID exception described above applies
            // only once both arguments are non-null.
            if(argSerializer == null || argObject == null)
                return;
            
            // Code 1 marks the start of an export and is raised before the dispatch, so handlers
            // run before any hook. If ThrowEvent throws here, the try block is never entered and
            // no end event follows.
            ThrowEvent(argObject, 1);
            try
            {
                // Dispatches on the object's ID. An ID with no case throws ApplicationException
                // from inside this try, so the finally below still runs.
                ExportToFileByObjectId(argSerializer, argObject);
            }
            finally
            {
                // Code 2 is sent from finally, so it follows code 1 whether the hook returned or
                // threw. For an unsupported ID the handler gets 1, the default case throws, the
                // handler gets 2, and then the ApplicationException reaches the caller. If this
                // call throws as well, its exception replaces the one in flight, as C# does for
                // any exception leaving a finally block.
                ThrowEvent(argObject, 2);
            }
        }
        
        /// <summary> Import file into the object.</summary>
        /// <param name="argSerializer"> Source serialization interface.</param>
        /// <param name="argObject"> Target object.
        /// Throws exception if object ID isn't supported by this file format.</param>
        public void ImportFromFile(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject)
        {
            // Same silent return as ExportToFile when either argument is null; no import events
            // are raised in that case.
            if(argSerializer == null || argObject == null)
                return;
            
            // Code 3 opens an import. Handlers see it before the selected import hook runs, so
            // they observe the target object as it was before the hook did anything to it.
            ThrowEvent(argObject, 3);
            try
            {
                // Uses the same ID-to-hook switch shape as export but calls the Import member of
                // each pair. For an unsupported ID the thrown message says Import rather than
                // Export.
                ImportFromFileByObjectId(argSerializer, argObject);
            }
            finally
            {
                // Code 4 closes the import from finally. For an eWire object whose ImportWire
                // throws, the owner receives 3, then 4, and then the exception propagates to the
                // caller.
                ThrowEvent(argObject, 4);
            }
        }

        /// <summary>
        /// Returns the calling thread's single event after setting it to the given version and
        /// template flag. The first call on a thread constructs the event, and every later call
        /// updates the same instance in place. A handler that keeps the reference therefore sees
        /// its contents change at the next ThrowEvent on that thread, including calls made from
        /// other FileFormatBase subclasses.
        /// </summary>
        private static SchDataImportExportEvent GetEvent(RT_SchDataModel.TFileFormatVersion version, bool asTemplate)
        {
            // Null only on the first use per thread, because nothing in this class ever clears the
            // field.
            if(schEvent == null)
                schEvent = new SchDataImportExportEvent(version, asTemplate);
            else
                schEvent.Update(version, asTemplate);
            return schEvent;
        }

        /// <summary>
        /// Protected, so subclass hooks can raise their own codes to the owner with the same shared
        /// event object. The codes this class uses are 1 and 2 around exports and 3 and 4 around
        /// imports. The code is passed alongside the event, not stored in it.
        /// </summary>
        protected void ThrowEvent(RT_SchDataModel.ISchDataObject obj, int code)
        {
            // The event is built or updated before the owner is checked, so GetVersion runs even
            // when no handler exists. The event is delivered only when obj.GetOwner() returns an
            // object implementing IDataObjectEventsProcessor. A null owner, or one of another
            // type, skips delivery without error. The public entry points call this only with a
            // non-null obj.
            var @event = GetEvent(GetVersion(), asTemplate);
            ((obj.GetOwner()) as EngineObjects.Interfaces.IDataObjectEventsProcessor)?.HandleEvent(code, @event);
        }

        /// <summary>
        /// Maps the object's ID to one Export hook. Each listed ID reaches exactly one hook, and
        /// only the two library IDs share one. Every case ends in break, so one call runs at most
        /// one hook.
        /// </summary>
        private void ExportToFileByObjectId(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject)
        {
            // GetObjectID is read once for the switch and read again only in the default branch to
            // build the error message.
            switch (argObject.GetObjectID())
            {
                // Case order carries no meaning, because a switch on constant labels selects the
                // matching label directly. The cases can be regrouped without changing behaviour,
                // as long as no label is duplicated.
                case Rt_Schematic.TObjectId.eArc:
                    ExportArc(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eEllipticalArc:
                    ExportEllipticalArc(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.ePie:
                    ExportPie(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eEllipse:
                    ExportEllipse(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eErrorMarker:
                    ExportErrorMarker(argSerializer, argObject);
                    break;
                // eClipBoardContainer routes to ExportClipBoard, and the hook receives the
                // container object itself rather than any single item it holds.
                case Rt_Schematic.TObjectId.eClipBoardContainer:
                    ExportClipBoard(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.ePin:
                    ExportPin(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.ePort:
                    ExportPort(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eJunction:
                    ExportJunction(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eLabel:
                    ExportLabel(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHyperlink:
                    ExportHyperlink(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eNetLabel:
                    ExportNetLabel(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eSheetFileName:
                    ExportSheetFileName(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eSheetName:
                    ExportSheetName(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.ePolygon:
                    ExportPolygon(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.ePolyline:
                    ExportPolyline(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eBezier:
                    ExportBezier(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eWire:
                    ExportWire(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eBus:
                    ExportBus(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eParameter:
                    ExportParameter(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eDesignator:
                    ExportDesignator(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.ePowerObject:
                    ExportPower(argSerializer, argObject);
                    break;
              
                case Rt_Schematic.TObjectId.eCrossSheetConnector:
                    ExportCrossSheetConnector(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eNoERC:
                    ExportNoERC(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eRectangle:
                    ExportRectangle(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eRoundRectangle:
                    ExportRoundRectangle(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eImage:
                    ExportImage(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eLine:
                    ExportLine(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eBusEntry:
                    ExportBusEntry(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eTaskHolder:
                    ExportTaskHolder(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eTextFrame:
                    ExportTextFrame(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eSheetEntry:
                    ExportSheetEntry(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessEntry:
                    ExportHarnessEntry(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eSymbol:
                    ExportSymbol(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eProbe:
                    ExportProbe(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eSheetSymbol:
                    ExportSheetSymbol(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHighLevelCodeEntry:
                    ExportHighLevelCodeEntry(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHighLevelCodeSymbol:
                    ExportHighLevelCodeSymbol(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessConnectorType:
                    ExportHarnessConnectorType(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessConnector:
                    ExportHarnessConnector(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eRTFLink:
                    ExportRTFLink(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eCompileMask:
                    ExportCompileMask(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eNote:
                    ExportNote(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eMapDefiner:
                    ExportMapDefiner(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eImplementationMap:
                    ExportImplementationMap(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eImplementation:
                    ExportImplementation(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eImplementationsList:
                    ExportImplementationList(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eParameterList:
                    ExportParameterList(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eSignalHarness:
                    ExportSignalHarness(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eParameterSet:
                    ExportParameterSet(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eTemplate:
                    ExportTemplate(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eBlanket:
                    ExportBlanket(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eRichTextDocument:
                    ExportRichTextDocument(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eSchComponent:
                    ExportComponent(argSerializer, argObject);
                    break;
                // First of the two IDs that lead to ExportLibrary. The other,
                // eObjectId_EmbeddedLibrary, appears near the end of this switch.
                case Rt_Schematic.TObjectId.eSchLib:
                    ExportLibrary(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eSheet:
                    ExportSheet(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessWiringDiagram:
                    ExportHarnessWiringDiagram(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessLayoutDrawing:
                    ExportHarnessLayoutDrawing(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessComponent:
                    ExportHarnessComponent(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessWire:
                    ExportHarnessWire(argSerializer, argObject);
                    break;
                // The splice case sits with the harness cases here, even though its hook is
                // declared among the schematic shapes; position in either list does not matter.
                case Rt_Schematic.TObjectId.eHarnessSplice:
                    ExportHarnessSplice(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessLayoutLabel:
                    ExportHarnessLayoutLabel(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessLayoutConnectionPoint:
                    ExportHarnessLayoutConnectionPoint(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessBundle:
                    ExportHarnessBundle(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessLogicalSignal:
                    ExportHarnessLogicalSignal(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessPin:
                    ExportHarnessPin(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessWireLabel:
                    ExportHarnessWireLabel(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessWireData:
                    ExportHarnessWireData(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessSpliceData:
                    ExportHarnessSpliceData(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessShield:
                    ExportHarnessShield(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessTwist:
                    ExportHarnessTwist(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessNoConnect:
                    ExportHarnessNoConnect(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessNoConnectData:
                    ExportHarnessNoConnectData(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessShieldData:
                    ExportHarnessShieldData(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessTwistData:
                    ExportHarnessTwistData(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessCable:
                    ExportHarnessCable(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessCableData:
                    ExportHarnessCableData(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eImageParameter:
                    ExportImageParameter(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessAssociatedParts:
                    ExportHarnessAssociatedParts(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eLineView:
                    ExportLineView(argSerializer, argObject);
                    break;
                // Second route into ExportLibrary. An embedded library is written by the same hook
                // as a top-level eSchLib object, so that hook has to handle both.
                case Rt_Schematic.TObjectId.eObjectId_EmbeddedLibrary:
                    ExportLibrary(argSerializer, argObject);
                    break;
                // eHarnessCovering routes to the hook named HarnessLayoutCovering; the names
                // differ only by the Layout part.
                case Rt_Schematic.TObjectId.eHarnessCovering:
                    ExportHarnessLayoutCovering(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eObjectDefinition:
                    ExportObjectDefinition(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessWireBreak:
                    ExportHarnessWireBreak(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eAssociatedObjects:
                    ExportAssociatedObjects(argSerializer, argObject);
                    break;
               
                // The cases below follow the same one-ID-to-one-hook pattern. Adding an ID here
                // also needs its Import case in ImportFromFileByObjectId. Otherwise objects of
                // that kind export but then fail to import with ApplicationException.
                case Rt_Schematic.TObjectId.eElectronicsSystemDesignDocument:
                    ExportElectronicsSystemDesignDocument(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eFunctionalBlock:
                    ExportFunctionalBlock(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eFunctionalConnectionLine:
                    ExportFunctionalConnectionLine(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eFunctionalTextFrame:
                    ExportFunctionalTextFrame(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eSchematicBlock:
                    ExportSchematicBlock(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eReuseSheetSymbol:
                    ExportReuseSheetSymbol(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eReuseBlockImplementationInfo:
                    ExportReuseBlockImplementationInfo(argSerializer, argObject);
                    break;
                // Any ID without a case lands here, after the begin event has already gone out to
                // the owner.
                default:
                    // The ID is formatted into the message through string interpolation. The
                    // exception leaves ExportToFile only after the finally block there has sent
                    // code 2.
                    throw new ApplicationException($"Export of object type {argObject.GetObjectID()} is not supported");
            } 
        }
        
        /// <summary>
        /// Mirrors ExportToFileByObjectId: the same IDs in the same order, each mapped to the
        /// Import member of the same pair. The Export and Import hooks of one kind are therefore
        /// selected by the same ID.
        /// </summary>
        private void ImportFromFileByObjectId(RT_SchDataModel.ISchDataSerializer argSerializer, RT_SchDataModel.ISchDataObject argObject)
        {
            // Only the object's ID decides the hook; the serializer's contents are not consulted.
            // The target object must already report the right ID before import starts, or the
            // wrong hook or the default branch is reached.
            switch (argObject.GetObjectID())
            {
                case Rt_Schematic.TObjectId.eArc:
                    ImportArc(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eEllipticalArc:
                    ImportEllipticalArc(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.ePie:
                    ImportPie(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eEllipse:
                    ImportEllipse(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eErrorMarker:
                    ImportErrorMarker(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eClipBoardContainer:
                    ImportClipBoard(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.ePin:
                    ImportPin(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.ePort:
                    ImportPort(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eJunction:
                    ImportJunction(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eLabel:
                    ImportLabel(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHyperlink:
                    ImportHyperlink(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eNetLabel:
                    ImportNetLabel(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eSheetFileName:
                    ImportSheetFileName(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eSheetName:
                    ImportSheetName(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.ePolygon:
                    ImportPolygon(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.ePolyline:
                    ImportPolyline(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eBezier:
                    ImportBezier(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eWire:
                    ImportWire(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eBus:
                    ImportBus(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eParameter:
                    ImportParameter(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eDesignator:
                    ImportDesignator(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.ePowerObject:
                    ImportPower(argSerializer, argObject);
                    break;
               
                case Rt_Schematic.TObjectId.eCrossSheetConnector:
                    ImportCrossSheetConnector(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eNoERC:
                    ImportNoERC(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eRectangle:
                    ImportRectangle(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eRoundRectangle:
                    ImportRoundRectangle(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eImage:
                    ImportImage(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eLine:
                    ImportLine(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eBusEntry:
                    ImportBusEntry(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eTaskHolder:
                    ImportTaskHolder(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eTextFrame:
                    ImportTextFrame(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eSheetEntry:
                    ImportSheetEntry(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessEntry:
                    ImportHarnessEntry(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eSymbol:
                    ImportSymbol(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eProbe:
                    ImportProbe(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eSheetSymbol:
                    ImportSheetSymbol(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHighLevelCodeEntry:
                    ImportHighLevelCodeEntry(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHighLevelCodeSymbol:
                    ImportHighLevelCodeSymbol(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessConnectorType:
                    ImportHarnessConnectorType(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessConnector:
                    ImportHarnessConnector(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eRTFLink:
                    ImportRTFLink(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eCompileMask:
                    ImportCompileMask(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eNote:
                    ImportNote(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eMapDefiner:
                    ImportMapDefiner(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eImplementationMap:
                    ImportImplementationMap(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eImplementation:
                    ImportImplementation(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eImplementationsList:
                    ImportImplementationList(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eParameterList:
                    ImportParameterList(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eSignalHarness:
                    ImportSignalHarness(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eParameterSet:
                    ImportParameterSet(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eTemplate:
                    ImportTemplate(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eBlanket:
                    ImportBlanket(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eRichTextDocument:
                    ImportRichTextDocument(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eSchComponent:
                    ImportComponent(argSerializer, argObject);
                    break;
                // eSchLib and, further down, eObjectId_EmbeddedLibrary both call ImportLibrary, so
                // that hook receives either kind of library object and must tell them apart by ID
                // if their handling differs.
                case Rt_Schematic.TObjectId.eSchLib:
                    ImportLibrary(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eSheet:
                    ImportSheet(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessWiringDiagram:
                    ImportHarnessWiringDiagram(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessLayoutDrawing:
                    ImportHarnessLayoutDrawing(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessComponent:
                    ImportHarnessComponent(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessWire:
                    ImportHarnessWire(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessSplice:
                    ImportHarnessSplice(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessLayoutLabel:
                    ImportHarnessLayoutLabel(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessLayoutConnectionPoint:
                    ImportHarnessLayoutConnectionPoint(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessBundle:
                    ImportHarnessBundle(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessLogicalSignal:
                    ImportHarnessLogicalSignal(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessPin:
                    ImportHarnessPin(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessWireLabel:
                    ImportHarnessWireLabel(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessWireData:
                    ImportHarnessWireData(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessSpliceData:
                    ImportHarnessSpliceData(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessShield:
                    ImportHarnessShield(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessTwist:
                    ImportHarnessTwist(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessNoConnect:
                    ImportHarnessNoConnect(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessNoConnectData:
                    ImportHarnessNoConnectData(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessShieldData:
                    ImportHarnessShieldData(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessTwistData:
                    ImportHarnessTwistData(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessCable:
                    ImportHarnessCable(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessCableData:
                    ImportHarnessCableData(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eImageParameter:
                    ImportImageParameter(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessAssociatedParts:
                    ImportHarnessAssociatedParts(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eLineView:
                    ImportLineView(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eObjectId_EmbeddedLibrary:
                    ImportLibrary(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessCovering:
                    ImportHarnessLayoutCovering(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eObjectDefinition:
                    ImportObjectDefinition(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eHarnessWireBreak:
                    ImportHarnessWireBreak(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eAssociatedObjects:
                    ImportAssociatedObjects(argSerializer, argObject);
                    break;
                
                case Rt_Schematic.TObjectId.eElectronicsSystemDesignDocument:
                    ImportElectronicsSystemDesignDocument(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eFunctionalBlock:
                    ImportFunctionalBlock(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eFunctionalConnectionLine:
                    ImportFunctionalConnectionLine(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eFunctionalTextFrame:
                    ImportFunctionalTextFrame(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eSchematicBlock:
                    ImportSchematicBlock(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eReuseSheetSymbol:
                    ImportReuseSheetSymbol(argSerializer, argObject);
                    break;
                case Rt_Schematic.TObjectId.eReuseBlockImplementationInfo:
                    ImportReuseBlockImplementationInfo(argSerializer, argObject);
                    break;
                // Reached for any ID without a case. By then code 3 has already been delivered,
                // and code 4 follows from ImportFromFile's finally block before the exception
                // reaches its caller.
                default:
                    throw new ApplicationException($"Import of object type {argObject.GetObjectID()} is not supported");
            } 
        }
    }
}
