/*
 * Defines the BOM's in-memory model, which the factory can build from repository components. An
 * IBomSchema owns the top-level components, the parameter definitions and a Totals dictionary,
 * which sits beside UpdateTotals. Components form a tree through Parent and BaseComponent, and an
 * IBomGroup gathers several components under one node. Each parameter is a named, typed value
 * tagged with a source and kept in a name-keyed IBomParameterDictionary. IBomSchemaFactory creates
 * all of these objects.
 */
namespace Melnotro.BOM.Schema
{
    using System;
    using System.Collections.Generic;

    using Melnotro.BOM.Catalog;
    using Melnotro.BOM.Repository;

    using RT_Workspace;
    
    /// <summary>
    /// Stored as a byte. Several names below share a number, so once a value is cast or compared
    /// those aliases cannot be told apart.
    /// </summary>
    public enum BomParameterSource : byte
    {
        /// <summary>
        /// Values count up from 0 in declaration order: SCH is 0, BOM is 7, Database is 8 and DBLib
        /// is 28.
        /// </summary>
        SCH,
        PCB,
        DB,
        Vault,
        Manual,
        Document,
        Cloud,
        BOM,
        // The sources the rest of the tree names, at the end so no stored value moves.
        Database,
        Server,
        Schematic,
        Custom,
        Default,
        Parameter,
        ParameterOptional,
        ForVariant,
        OwnerComponent,
        PcbParameter,
        MelnotroLibrary,
        System,
        AddedByFilter,
        AlternateItem,
        Design,
        Header,
        None,
        Sources,
        Variation,
        VariationSystem,
        DBLib,
        // The sources the ActiveBOM (002) names: as aliases where they name a source above, else added.
        CloudServices = Cloud,
        ManuallyEdited = Manual,
        /// <summary>
        /// The explicit DBLib + 1 is needed: left implicit, Calculated would follow ManuallyEdited
        /// (4) and take 5, which is Document. Here it is 29, and the names after it run to
        /// SupplierData at 33, which Supplier shares.
        /// </summary>
        Calculated = DBLib + 1,
        Generated,
        ComponentImported,
        ExtraData,
        SupplierData,
        Supplier = SupplierData,
    }

    /// <summary>
    /// Also byte-backed, running from String at 0 to Amount at 10. Money is 6 like Decimal, so at
    /// run time the two are one value.
    /// </summary>
    public enum BomParameterType : byte
    {
        String,
        Boolean,
        Integer,
        Float,
        // The types the rest of the tree names, at the end so no stored value moves.
        Double,
        Int,
        Decimal,
        Simple,
        Number,
        Value,
        Amount,
        // The ActiveBOM's (002) name of a price: a decimal, as the engine's price columns.
        Money = Decimal,
    }

    /// <summary>
    /// A node of the BOM tree: it belongs to a Schema, comes from a CatalogItem, links upward
    /// through Parent, and holds BaseComponent, which matches the baseComponent argument of
    /// CreateComponent.
    /// </summary>
    public interface IBomComponent 
    {
        // Component tree

        IBomSchema Schema { get; }

        IBomCatalogItem CatalogItem { get; }

        IBomComponent Parent { get; }
        IBomComponent BaseComponent { get; }

        // Data
        
        long Id { get; }
        long CatalogId { get; }

        /// <summary>
        /// Quantity is the only settable member; QuantityForVariant gives a quantity per string
        /// key.
        /// </summary>
        int Quantity { get; set; }

        IIndexableProperty<string, int> QuantityForVariant { get; }

        IBomParameterDictionary Parameters { get; }

        #region Harness component support
        
        THarnessObjectType? HarnessObjectType { get; }

        #endregion
    }

    /// <summary>
    /// A group is itself a component, so groups nest and sit in a schema's Components beside single
    /// components; its members are in a mutable IList.
    /// </summary>
    public interface IBomGroup : IBomComponent
    {
        IList<IBomComponent> Components { get; }
    }

    /// <summary>
    /// A parameter is its own definition plus a value, and it is equatable and comparable, so
    /// parameters can be matched and ordered.
    /// </summary>
    public interface IBomParameter : IBomParameterDefinition, IEquatable<IBomParameter>, IComparable<IBomParameter>
    {
        /// <summary>
        /// defaultValue is default(T) when it is omitted. StrValue, BoolValue, IntValue and
        /// FloatValue (a double) cover four BomParameterType kinds.
        /// </summary>
        T GetValue<T>(T defaultValue = default);
        void SetValue<T>(T value);
        /// <summary>
        /// This overload takes a factory instead of a value; when the factory runs is up to the
        /// implementation.
        /// </summary>
        void SetValue<T>(Func<T> valueFactory);

        object Value { get; set; }

        string StrValue { get; set; }
        bool BoolValue { get; set; }
        int IntValue { get; set; }
        double FloatValue { get; set; }

        bool IsDefaultValue { get; }

        IList<IDocumentReference> DocumentReferences { get; }
    }

    /// <summary>
    /// Describes a parameter without its value and carries the comparers that IBomParameter
    /// equality and ordering can use.
    /// </summary>
    public interface IBomParameterDefinition : IEquatable<IBomParameterDefinition>
    {
        string Name { get; }

        BomParameterType Type { get; }
        BomParameterSource Source { get; }

        bool IsSystem { get; }

        IEqualityComparer<IBomParameter> EqualityComparer { get; }
        IComparer<IBomParameter> Comparer { get; }
    }

    /// <summary>
    /// Its bool Add hides the void Add of ICollection&lt;IBomParameter&gt;, so an implementer
    /// supplies both, and which one runs depends on the static type the caller holds.
    /// </summary>
    public interface IBomParameterDictionary : ICollection<IBomParameter>
    {
        /// <summary>
        /// The generic Get&lt;T&gt; and TryGet&lt;T&gt; return the value itself, not the
        /// IBomParameter.
        /// </summary>
        IBomParameter this[string name] { get; set; }

        ICollection<string> Names { get; }

        bool Contains(string name);

        bool TryGet(string name, out IBomParameter parameter);
        bool TryGet<T>(string name, out T value);

        IBomParameter Get(string name);
        T Get<T>(string name, T defaultValue = default);

        void Set(IBomParameter parameter);
        /// <summary>
        /// Set and Add default the source to BomParameterSource.BOM (7). Set returns nothing, while
        /// Add returns a bool, so only Add reports its outcome.
        /// </summary>
        void Set<T>(string name, T value, BomParameterSource source = BomParameterSource.BOM, IComparer<IBomParameter> comparer = null);
        void Set<T>(string name, Func<T> valueFactory, BomParameterSource source = BomParameterSource.BOM, IComparer<IBomParameter> comparer = null);
        void SetSystem<T>(string name, T value);

        bool Add(IBomParameter parameter);
        bool Add<T>(string name, T value, BomParameterSource source = BomParameterSource.BOM, IComparer<IBomParameter> comparer = null);
        bool Add<T>(string name, Func<T> valueFactory, BomParameterSource source = BomParameterSource.BOM, IComparer<IBomParameter> comparer = null);
        bool AddSystem<T>(string name, T value);
        bool AddSystem<T>(string name, Func<T> valueFactory);

        bool Remove(string name);

        IIndexableProperty<string, object> Value { get; }
        IIndexableProperty<string, string> StrValue { get; }
        IIndexableProperty<string, bool> BoolValue { get; }
        IIndexableProperty<string, int> IntValue { get; }
        IIndexableProperty<string, double> FloatValue { get; }
    }
    
    /// <summary>
    /// DocumentFileName and CreatedAt are the only settable properties.
    /// </summary>
    public interface IBomSchema
    {
        IBomSchemaFactory Factory { get; }

        IBomManager Manager { get; }
        long Version { get; }

        string DocumentFileName { get; set; }
        DateTime CreatedAt { get; set; }

        IList<IBomComponent> Components { get; }

        void AssignComponents(IEnumerable<IBomComponent> otherComponents);

        IList<IBomParameterDefinition> ParameterDefinitions { get; }

        IBomParameterDictionary Totals { get; }

        void UpdateTotals();
    }
    
    /// <summary>
    /// Every component and group creator takes the owning schema first; the definition and
    /// parameter creators take no schema.
    /// </summary>
    public interface IBomSchemaFactory
    {
        IBomSchema CreateSchema(IBomManager manager);
        IBomSchema CreateSchema(IBomSchema other);

        /// <summary>
        /// quantity defaults to 1 and baseComponent to null; the next overload also takes the
        /// repository view to build from.
        /// </summary>
        IBomComponent CreateComponent(IBomSchema schema, IBomCatalogItem catalogItem, int quantity = 1, IBomComponent baseComponent = null);
        IBomComponent CreateComponent(IBomSchema schema, IBomCatalogItem catalogItem, IBomRepositoryComponent repositoryComponent, int quantity = 1, IBomComponent baseComponent = null);
        IBomComponent CreateComponent(IBomSchema schema, IBomCatalogItem catalogItem, IBomComponent otherComponent);
        IBomGroup CreateGroup(IBomSchema schema, params IBomComponent[] components);
        IBomGroup CreateGroup(IBomSchema schema, IEnumerable<IBomComponent> components);

        /// <summary>
        /// Both alternative creators take the originalComponent as well as the replacement catalog
        /// item or components.
        /// </summary>
        IBomComponent CreateAlternativeComponent(IBomSchema schema, IBomCatalogItem alternativeCatalogItem, IBomComponent originalComponent);
        IBomGroup CreateAlternativeGroup(IBomSchema schema, IEnumerable<IBomComponent> alternativeComponents, IBomComponent originalComponent);

        /// <summary>
        /// The generic form takes its type from T instead of a BomParameterType.
        /// </summary>
        IBomParameterDefinition CreateParameterDefinition<T>(string name, BomParameterSource source, bool isSystem = false, IComparer<IBomParameter> comparer = null);
        IBomParameterDefinition CreateParameterDefinition(string name, BomParameterType type, BomParameterSource source, bool isSystem = false, IComparer<IBomParameter> comparer = null);
        IBomParameter CreateParameter<T>(string name, T value, BomParameterSource source, bool isSystem = false, IComparer<IBomParameter> comparer = null);
        IBomParameter CreateParameter<T>(string name, Func<T> valueFactory, BomParameterSource source, bool isSystem = false, IComparer<IBomParameter> comparer = null);
        /// <summary>
        /// The string-valued forms pair the raw value with a type or a definition;
        /// documentReferences is optional only in the definition form.
        /// </summary>
        IBomParameter CreateParameter(string name, string value, BomParameterType type, IList<IDocumentReference> documentReferences, BomParameterSource source, bool isSystem = false, IComparer<IBomParameter> comparer = null);
        IBomParameter CreateParameter(IBomParameterDefinition definition, string value, IList<IDocumentReference> documentReferences = null);
        IBomParameter CreateParameter<T>(string name, T value, IList<IDocumentReference> documentReferences, BomParameterSource source, bool isSystem = false, IComparer<IBomParameter> comparer = null);
    }
}
