/*
 * Data-access contracts for the schematic model. IDataProvider reads core and schematic objects by
 * Layer2Id or by type, returns connection links, adds, removes and updates schematic objects, and
 * reports an integer connectivity tolerance. The smaller interfaces let objects report floating
 * state, harness type, names and bus signals, parameters and reuse-block details.
 * IMaskingDataProvider adds per-object mask queries on top of IDataProvider, and ISchObjectVisitor
 * gives one Visit overload per schematic object type.
 */
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;

namespace Melnotro.Sch.Core.Design
{
    public interface IDataProvider : IDataProviderBase
    {
        /// <summary>
        /// CoreObjectProvider may be null and ObjectProvider is declared non-null, so callers must
        /// null-check only the first.
        /// </summary>
        IObjectProvider? CoreObjectProvider { get; }
        IObjectProvider ObjectProvider { get; }

        /// <summary>
        /// Lookups come in two families, one for CoreObject and one for SchematicObject. Each
        /// family has a generic variant whose T is constrained to that base type.
        /// </summary>
        CoreObject GetCoreObject(Layer2Id id);
        SchematicObject GetObject(Layer2Id id);
        T GetCoreObject<T>(Layer2Id id) where T : CoreObject;
        T GetObject<T>(Layer2Id id) where T : SchematicObject;
        IEnumerable<T> GetCoreObjectsByType<T>() where T : CoreObject;
        IEnumerable<T> GetObjectsByType<T>() where T : SchematicObject;
        IEnumerable<CoreObject> GetCoreObjects();
        IEnumerable<SchematicObject> GetObjects();

        ConnectionLink GetConnectionLink(Layer2Id connectionId);

        /// <summary>
        /// Writes take SchematicObject only, and RemoveObject returns a SchematicObject for the
        /// given id.
        /// </summary>
        void AddObject(SchematicObject obj);
        SchematicObject RemoveObject(Layer2Id id);
        void UpdateObject(SchematicObject schObject);
        int GetConnectivityTolerance();
    }

    public interface IFloatableObject
    {
        bool IsFloating();
    }

    public interface IHasHarnessType
    {
        string GetHarnessType();
    }

    /// <summary>
    /// Adds mask queries on top of IDataProvider, with separate IsMasked overloads for junctions,
    /// segments, pins, directives and any CoreObject. C# picks the overload from the argument's
    /// static type at compile time.
    /// </summary>
    public interface IMaskingDataProvider : IDataProvider
    {
        ProjectData GetProject();
        bool IsMasked(Junction junction);
        bool IsMasked(Segment segment);
        bool IsMasked(CoreObject coreObject);
        bool IsMasked(PinBase pinBase);
        bool IsMasked(DirectiveObject directiveObject);
    }

    /// <summary>
    /// Minimal lookup of a CoreObject by Layer2Id; both provider properties of IDataProvider have
    /// this type.
    /// </summary>
    public interface IObjectProvider
    {
        CoreObject GetObject(Layer2Id id);
    }

    /// <summary>
    /// Anything with a name and bus signals; ITraceObject builds on it.
    /// </summary>
    public interface IOutLink
    {
        string GetName();
        Model.BusSignals GetSignals();
    }

    /// <summary>
    /// A parameter container is also a field object container and exposes its parameters read-only.
    /// </summary>
    public interface IParameterContainer : IFieldObjectsContainer
    {
        IReadOnlyList<Parameter> Parameters { get; }
    }

    /// <summary>
    /// Read-only description of a reuse block: its block and selected PCB identity as strings, the
    /// Layer2Ids of its objects, its power object name mappings and a dissolved flag.
    /// </summary>
    public interface IReuseBlockImplementation
    {
        string Designator { get; }
        string Description { get; }
        IReadOnlyList<Layer2Id> ReuseBlockObjects { get; }
        string BlockName { get; }
        string BlockVaultGuid { get; }
        string BlockItemGuid { get; }
        string BlockItemRevisionGuid { get; }
        string BlockItemRevisionHrid { get; }
        string SelectedPcbVaultGuid { get; }
        string SelectedPcbItemGuid { get; }
        string SelectedPcbItemRevisionGuid { get; }
        ReuseBlockData ReuseBlockData { get; }
        IReadOnlyDictionary<string, string> PowerObjectsNameMappings { get; }
        bool IsDissolved { get; }
    }

    /// <summary>
    /// There is one overload per concrete type and one for BaseObject, so adding an object type
    /// means adding a Visit overload that every implementer must supply.
    /// </summary>
    public interface ISchObjectVisitor : IObjectVisitor
    {
        void Visit(Blanket blanket);
        void Visit(Bus bus);
        void Visit(BusEmpty busEmpty);
        void Visit(BusEntry busEntry);
        void Visit(CompileMask compileMask);
        void Visit(CrossSheetConnector crossSheet);
        void Visit(DifferentialPair diffPair);
        void Visit(HarnessConnector harnessConnector);
        void Visit(ManualJunction manualJunction);
        void Visit(Net net);
        void Visit(NetEmpty netEmpty);
        void Visit(NetLabel netLabel);
        void Visit(NoErc noErc);
        void Visit(ParameterSet parameterSet);
        void Visit(Part part);
        void Visit(Port port);
        void Visit(PowerObject powerObject);
        void Visit(Probe probe);
        void Visit(SheetSymbol sheetSymbol);
        void Visit(SignalHarness signalHarness);
        void Visit(SignalHarnessEmpty signalHarnessEmpty);
        void Visit(BaseObject baseObject);
        void Visit(Polygon polygon);
        void Visit(NoErcInactive noErcInactive);
        void Visit(BlanketCollapsed blanketCollapsed);
        void Visit(CompileMaskCollapsed compileMaskCollapsed);
        void Visit(Label label);
        void Visit(Parameter parameter);
        void Visit(TextFrame textFrame);
        void Visit(ElectronicsSystemDesign.FunctionalBlock functionalBlock);
        void Visit(ElectronicsSystemDesign.FunctionalConnectionLine functionalConnectionLine);
        void Visit(SchematicBlock schematicBlock);
        void Visit(ReuseSheetSymbol reuseSheetSymbol);
    }

    /// <summary>
    /// Adds the object's own Layer2Id and the id of its schematic to what IOutLink provides.
    /// </summary>
    public interface ITraceObject : IOutLink
    {
        Layer2Id Id { get; }
        Layer2Id GetSchematicId();
    }

    /// <summary>
    /// Sets the sheet number and total for one schematic, both passed as strings, and returns bool.
    /// </summary>
    public interface IUpdateSchematicData
    {
        bool UpdateSheetNumbering(Layer2Id schematicId, string sheetNumber, string sheetTotal);
    }
}
