/*
 * Compares two schematic documents by opening them, fetching their schematic objects and
 * dispatching each object to a per-kind comparer chosen by its object id. The constructor wraps
 * the environment to reach the schematic server and builds the font manager from it. It then
 * registers the value converters and the comparers. Every comparer receives this instance and the
 * one shared context, so it can look up converters and other comparers. Before each document
 * comparison, the shared context gets the unit of the second document, or of the first when the
 * second is absent. Object-list comparison is not supported.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TeldeZa.Contracts;
using TeldeZa.Contracts.Differences;
using TeldeZa.Contracts.Implementation;
using TeldeZa.Sch.Comparer;
using TeldeZa.Sch.Context;
using TeldeZa.Sch.Converters;
using TeldeZa.Sch.FontManagement;
using TeldeZa.Sch.Properties;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using rt_basic;
using RT_Workspace;
using Rt_Schematic;

namespace TeldeZa.Sch
{
    // ReSharper disable once HollowTypeName
    internal class SchComparer : ComparerBase, ICMP_DocumentComparer, IValueConvertersProvider
    {
        private readonly SchEnvironment environment;
        private readonly SchDocumentComparisonContext context;

        /// <summary>
        /// Holds one slot per name in TObjectId and is indexed by the enum's integer value, so
        /// every registered id must have a value below the name count. Ids that are never
        /// registered stay null.
        /// </summary>
        private readonly IObjectComparer[] objectComparers = new IObjectComparer[Enum.GetNames(typeof(TObjectId)).Length];
        /// <summary>
        /// Maps a value type to its converter. Values are stored as object so converters for
        /// different types can share one dictionary, and GetConverter casts them back.
        /// </summary>
        private readonly Dictionary<System.Type, object> valueConverters = new Dictionary<System.Type, object>();

        public SchComparer(Contracts.Environment environment)
        {
            context = new SchDocumentComparisonContext();
            this.environment = new SchEnvironment(environment);

            // Needs this.environment, so it must come after the wrap above, which throws if the
            // client has no SCH server module.
            FontManager = new FontManager(this.environment.SchServer.GetState_FontManager());

            RegisterConverters();
            RegisterComparers();
        }

        private IClient Client => environment.Client;

        public FontManager FontManager { get; }

        /// <summary>
        /// Held as its own property instead of a slot in the id-indexed array, and set once during
        /// construction.
        /// </summary>
        public FontComparer FontComparer { get; private set; }

        private void RegisterConverters()
        {
            RegisterConverter(new SchUnitConverter());
            RegisterConverter(new SchLocationConverter());
            RegisterConverter(new SchSizeConverter());
            RegisterConverter(new SchLineStyleConverter());
            RegisterConverter(new SchLineShapeConverter());
            RegisterConverter(new SchSheetStyleConverter());
            RegisterConverter(new SchSheetReferenceZoneStyleConverter());
            RegisterConverter(new SchSheetDocumentBorderStyleConverter());
            RegisterConverter(new SchSheetOrientationConverter());
            RegisterConverter(new SchRotationBy90Converter());
            RegisterConverter(new WsComponentKindConverter());
            RegisterConverter(new SchTextJustificationConverter());
            RegisterConverter(new SchTextHorzAnchorConverter());
            RegisterConverter(new SchTextVertAnchorConverter());
            RegisterConverter(new SchHorizontalAlignConverter());
            RegisterConverter(new SchParameterTypeConverter());
            RegisterConverter(new SchParameterSetStyleConverter());
            RegisterConverter(new SchPinElectricalConverter());
            RegisterConverter(new SchPinTextRotationAnchorConverter());
            RegisterConverter(new SchPinItemModeConverter());
            RegisterConverter(new SchPortArrowStyleConverter());
            RegisterConverter(new SchPortIOConverter());
            RegisterConverter(new SchPowerObjectStyleConverter());
            RegisterConverter(new SchBusTextStyleConverter());
            RegisterConverter(new SchIeeeSymbolConverter());
            RegisterConverter(new SchCrossSheetConnectorStyleConverter());
            RegisterConverter(new SchNoERCSymbolConverter());
            RegisterConverter(new SchSheetSymbolTypeConverter());
            RegisterConverter(new SchArrowKindConverter());
        }

        private void RegisterConverter<TValue>(IValueConverter<TValue> converter)
        {
            // Dictionary.Add throws on a second converter for the same value type, so each type
            // can be registered only once.
            valueConverters.Add(typeof(TValue), converter);
        }

        /// <summary>
        /// Looks up the exact type and returns null, not an exception, when no converter is
        /// registered for TValue.
        /// </summary>
        public IValueConverter<TValue> GetConverter<TValue>()
        {
            if (valueConverters.TryGetValue(typeof(TValue), out object converter))
            {
                return (IValueConverter<TValue>)converter;
            }

            return null;
        }

        private void RegisterComparer(TObjectId objectId, IObjectComparer comparer)
        {
            // This is a plain assignment, so registering the same id twice keeps the later
            // comparer.
            objectComparers[(int)objectId] = comparer;
        }

        private void RegisterComparers()
        {
            FontComparer = new FontComparer(this, context);

            RegisterComparer(TObjectId.eSheet, new SchSheetComparer(this, context));
            RegisterComparer(TObjectId.eSchComponent, new SchComponentComparer(this, context));
            RegisterComparer(TObjectId.eLabel, new SchLabelComparer<ISch_Label>(this, context));
            RegisterComparer(TObjectId.eHyperlink, new SchHyperlinkComparer(this, context));
            RegisterComparer(TObjectId.eParameter, new SchParameterComparer<ISch_Parameter>(this, context));
            RegisterComparer(TObjectId.eRectangle, new SchRectangleComparer<ISch_Rectangle>(this, context));
            RegisterComparer(TObjectId.ePolygon, new SchPolygonComparer<ISch_Polygon>(this, context));
            RegisterComparer(TObjectId.eWire, new SchWireComparer<ISch_Wire>(this, context));
            RegisterComparer(TObjectId.eArc, new SchArcComparer<ISch_Arc>(this, context));
            RegisterComparer(TObjectId.eLine, new SchLineComparer<ISch_Line>(this, context));
            RegisterComparer(TObjectId.eNetLabel, new SchNetLabelComparer(this, context));
            RegisterComparer(TObjectId.ePolyline, new SchPolylineComparer(this, context));
            RegisterComparer(TObjectId.eRoundRectangle, new SchRoundRectangleComparer(this, context));
            RegisterComparer(TObjectId.ePowerObject, new SchPowerObjectComparer<ISch_PowerObject>(this, context));
            RegisterComparer(TObjectId.ePin, new SchPinComparer(this, context));
            RegisterComparer(TObjectId.eBezier, new SchBezierComparer(this, context));
            RegisterComparer(TObjectId.eBlanket, new SchBlanketComparer(this, context));
            RegisterComparer(TObjectId.eCompileMask, new SchCompileMaskComparer(this, context));
            RegisterComparer(TObjectId.eDesignator, new SchDesignatorComparer(this, context));
            RegisterComparer(TObjectId.eBus, new SchBusComparer<ISch_Bus>(this, context));
            // Signal harnesses reuse the bus comparer, so they are compared as ISch_Bus.
            RegisterComparer(TObjectId.eSignalHarness, new SchBusComparer<ISch_Bus>(this, context));
            RegisterComparer(TObjectId.eBusEntry, new SchBusEntryComparer(this, context));
            RegisterComparer(TObjectId.eHarnessConnectorType, new SchHarnessConnectorTypeComparer(this, context));
            RegisterComparer(TObjectId.eParameterSet, new SchParameterSetComparer<ISch_ParameterSet>(this, context));
            RegisterComparer(TObjectId.eProbe, new SchProbeComparer(this, context));
            RegisterComparer(TObjectId.eSheetFileName, new SchSheetFileNameComparer(this, context));
            RegisterComparer(TObjectId.eSheetName, new SchSheetNameComparer(this, context));
            RegisterComparer(TObjectId.ePort, new SchPortComparer(this, context));
            RegisterComparer(TObjectId.eJunction, new SchJunctionComparer(this, context));
            RegisterComparer(TObjectId.eImage, new SchImageComparer(this, context));
            RegisterComparer(TObjectId.eEllipticalArc, new SchEllipticalArcComparer(this, context));
            RegisterComparer(TObjectId.eCrossSheetConnector, new SchCrossSheetConnectorComparer(this, context));
            RegisterComparer(TObjectId.ePie, new SchPieComparer(this, context));
            RegisterComparer(TObjectId.eSchLib, new SchLibComparer(this, context));
            RegisterComparer(TObjectId.eTextFrame, new SchTextFrameComparer<ISch_TextFrame>(this, context));
            RegisterComparer(TObjectId.eNote, new SchNoteComparer(this, context));
            RegisterComparer(TObjectId.eEllipse, new SchEllipseComparer(this, context));
            RegisterComparer(TObjectId.eSymbol, new SchSymbolComparer(this, context));
            RegisterComparer(TObjectId.eHarnessConnector, new SchHarnessConnectorComparer(this, context));
            RegisterComparer(TObjectId.eHarnessEntry, new SchHarnessEntryComparer(this, context));
            RegisterComparer(TObjectId.eNoERC, new SchNoERCComparer(this, context));
            RegisterComparer(TObjectId.eSheetSymbol, new SchSheetSymbolComparer(this, context));
            RegisterComparer(TObjectId.eSheetEntry, new SchSheetEntryComparer(this, context));
        }

        /// <summary>
        /// Logs a warning and returns null for an id that has no comparer, so every caller must
        /// handle null.
        /// </summary>
        public IObjectComparer GetObjectComparer(TObjectId objectId)
        {
            var objectComparer = objectComparers[(int)objectId];

            if (objectComparer == null)
            {
                environment.LogWarn($"Comparator not registered: {objectId}");
            }

            return objectComparer;
        }

        public IObjectComparer GetObjectComparer(ISch_BasicContainer obj) => GetObjectComparer(obj.GetState_ObjectId());

        /// <summary>
        /// Picks the comparer from whichever side exists, so an added or removed object still finds
        /// the comparer for its kind, and at least one side must be non-null. When no comparer
        /// exists, the result is null instead of an exception.
        /// </summary>
        public ObjectDifference Compare(ISch_BasicContainer obj1, ISch_BasicContainer obj2) =>
            (ObjectDifference)GetObjectComparer(obj1 ?? obj2)?.Compare(obj1, obj2);

        private IServerDocument OpenNewSchServerDocument(IDocument document) => 
            document == null ? null : Helper.OpenNewSchDocument(Client, document.DM_FullPath());


        private ISch_Document GetSchDocument(IDocument document) =>
            document == null ? null : Helper.GetSchDocument(environment.SchServer, document.DM_FullPath());

        public ICMP_DocumentChanges Compare(IDocument document1, IDocument document2)
        {
            if (document1 == null && document2 == null) throw new ArgumentNullException("At least one document must be assigned");

            // The document kind comes from the second document when present, else from the first.
            // For example, a removed document (second null) uses the first document's kind.
            var documentForm = document2 ?? document1;

            var documentChanges = new DocumentChanges(
                document1?.DM_FullPath(), 
                document2?.DM_FullPath(),
                documentForm.DM_DocumentKind(), 
                document1?.DM_DocumentID(), 
                document2?.DM_DocumentID()
            );

            // Each present document is opened in the client before its schematic object is fetched
            // by path. The returned server documents are not kept, and a null result from the
            // client throws.
            OpenNewSchServerDocument(document1);
            OpenNewSchServerDocument(document2);

            var schDocument1 = GetSchDocument(document1);
            var schDocument2 = GetSchDocument(document2);
            
            // Set on the shared context before comparing, so the comparers built with that context
            // see this document's unit. When both documents exist, the second one's unit is used.
            context.Unit = (schDocument2 ?? schDocument1).GetState_Unit();
            
            // Resolves to the container overload, so the document itself is dispatched through the
            // comparer registered for its object id.
            var differences = Compare(schDocument1, schDocument2);
            
            documentChanges.SetDifferences(differences);

            return documentChanges;
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_ObjectDifference CompareObjects([In][MarshalAs(UnmanagedType.Interface)] ICMP_InterfaceList argObjectList1, [In][MarshalAs(UnmanagedType.Interface)] ICMP_InterfaceList argObjectList2)
        {
            // Only whole-document comparison is implemented, and comparing object lists always
            // throws.
            throw new NotSupportedException();
        }
    }
}
