/*
 * Holds one BOM schema for a manager: its component list, its parameter definitions and a totals
 * dictionary, stamped with a process-wide version number and a creation time. A schema is built
 * either fresh from a manager or as a copy of another schema. A copy takes the other's components,
 * definitions, totals, file name and time, but always gets its own new version. The nested
 * factory, exposed as a lazily created shared instance through Factory, creates schemas,
 * components, groups, parameter definitions and parameters, and maps BomParameterType values onto
 * string, bool, int and double. Recomputing totals is handed back to the owning manager.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Melnotro.BOM.Catalog;
using Melnotro.BOM.Repository;

namespace Melnotro.BOM.Schema
{
    /// <summary>
    /// Represents a schema for an BOM manager.
    /// </summary>
    public sealed class BomSchema : IBomSchema
    {
        /// <summary>
        /// The owning manager, set once. UpdateTotals goes through it, and callers such as
        /// GetProductionQuantity reach the manager's Options via Schema.Manager.
        /// </summary>
        private readonly IBomManager manager;

        /// <summary>
        /// Components and definitions are mutable lists returned directly by Components and
        /// ParameterDefinitions, so callers edit them in place. AssignComponents is the path that
        /// also points each component back at this schema.
        /// </summary>
        private readonly List<IBomComponent> components = new List<IBomComponent>();

        private readonly List<IBomParameterDefinition> parameterDefinitions = new List<IBomParameterDefinition>();
        private readonly IBomParameterDictionary totals;

        /// <summary>
        /// Shared by all schemas. It is incremented atomically so that each schema built in the
        /// process gets a distinct Version, even across threads.
        /// </summary>
        private static long schemaVersion = 0;

        /// <summary>
        /// Initializes a new instance of the <see cref="BomSchema" /> class.
        /// </summary>
        /// <param name="manager">The manager that owns this schema.</param>
        public BomSchema(IBomManager manager)
        {
            this.manager = manager;
            // The first schema created gets 1. If two schemas already exist, this one gets 3, and
            // a copy made from it afterwards gets 4.
            Version = Interlocked.Increment(ref schemaVersion);
            // The file name is copied now, so a later change on the manager does not reach this
            // schema. DocumentFileName can still be set directly afterwards.
            DocumentFileName = manager.DocumentFileName;
            // Local wall-clock time, not UTC.
            CreatedAt = DateTime.Now;

            totals = new BomParameterDictionary();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BomSchema" /> class from another schema, by copying the schema definition.
        /// </summary>
        /// <param name="other">The other schema.</param>
        public BomSchema(IBomSchema other)
            : this(other.Manager)
        {
            // The chained constructor has already given this copy a new Version plus the manager's
            // file name and the current time. These two lines replace the file name and time with
            // the other schema's values, while Version stays new.
            DocumentFileName = other.DocumentFileName;
            CreatedAt = other.CreatedAt;
            // Components go through AssignComponents so each ends up with its Schema pointing at
            // this copy. Definitions and totals are filled through Assign alone, with no such
            // re-pointing.
            AssignComponents(other.Components);

            parameterDefinitions.Assign(other.ParameterDefinitions);
            totals.Assign(other.Totals);
        }

        /// <summary>
        /// Holds no state. One instance is created lazily and shared by all callers through
        /// Factory.
        /// </summary>
        private sealed class BomSchemaFactory : IBomSchemaFactory
        {
            /// <inheritdoc />
            public IBomSchema CreateSchema(IBomManager manager)
            {
                return new BomSchema(manager);
            }

            /// <inheritdoc />
            public IBomSchema CreateSchema(IBomSchema other)
            {
                return new BomSchema(other);
            }

            /// <inheritdoc />
            public IBomComponent CreateComponent
                (IBomSchema schema, IBomCatalogItem catalogItem, int quantity, IBomComponent baseComponent)
            {
                // Always returns a new BomComponent; this overload never yields null.
                return new BomComponent(schema, catalogItem, quantity, baseComponent);
            }

            /// <inheritdoc />
            public IBomComponent CreateComponent
                (IBomSchema schema, IBomCatalogItem catalogItem, IBomRepositoryComponent repositoryComponent, int quantity, IBomComponent baseComponent)
            {
                // The component is built first and then filled from the repository component
                // through the importable view ExportImportHelper provides, so repository data is
                // applied after the constructor has run.
                var component = CreateComponent(schema, catalogItem, quantity, baseComponent);
                if (component != null)
                    ExportImportHelper.AsImportable<IBomRepositoryComponent>(component).ImportFrom(repositoryComponent);

                return component;
            }

            /// <inheritdoc />
            public IBomComponent CreateComponent(IBomSchema schema, IBomCatalogItem catalogItem, IBomComponent otherComponent)
            {
                // A copy starts with quantity 1 and no base component. Each parameter of the other
                // component is then offered through SetParameter, which keeps a parameter already
                // on the new component whenever the Source comparer ranks that existing one ahead
                // of the copied one.
                var component = CreateComponent(schema, catalogItem, 1, null);
                foreach (var otherParameter in otherComponent.Parameters)
                    component.Parameters.SetParameter(otherParameter);

                return component;
            }

            public IBomGroup CreateGroup(IBomSchema schema, params IBomComponent[] components)
            {
                return new BomGroup(schema, components);
            }

            public IBomGroup CreateGroup(IBomSchema schema, IEnumerable<IBomComponent> components)
            {
                return new BomGroup(schema, components, true);
            }

            /// <inheritdoc />
            public IBomComponent CreateAlternativeComponent
                (IBomSchema schema, IBomCatalogItem alternativeCatalogItem, IBomComponent originalComponent)
            {
                return new BomAlternativeComponent(schema, alternativeCatalogItem, originalComponent);
            }

            public IBomGroup CreateAlternativeGroup
                (IBomSchema schema, IEnumerable<IBomComponent> alternativeComponents, IBomComponent originalComponent)
            {
                return new BomGroup(schema, alternativeComponents, originalComponent, true);
            }

            /// <inheritdoc />
            public IBomParameterDefinition CreateParameterDefinition<T>(
                string name, BomParameterSource source, bool isSystem, IComparer<IBomParameter> comparer)
            {
                // On this generic path the caller picks the value type directly. The non-generic
                // overload below maps a BomParameterType onto one of these four instantiations.
                return new BomParameterDefinition<T>(name, source, isSystem, comparer);
            }

            /// <inheritdoc />
            public IBomParameterDefinition CreateParameterDefinition(
                string name, BomParameterType type, BomParameterSource source, bool isSystem, IComparer<IBomParameter> comparer)
            {
                // Only the four types mapped in Extensions are accepted, each also under the names
                // the repositories and the engine give it (Simple text; Int and Number whole
                // numbers; Float, Decimal, Value and Amount real numbers); any other value throws
                // BomException.
                switch (type)
                {
                    case BomParameterType.String:
                    case BomParameterType.Simple:
                        return CreateParameterDefinition<string>(name, source, isSystem, comparer);
                    case BomParameterType.Boolean:
                        return CreateParameterDefinition<bool>(name, source, isSystem, comparer);
                    case BomParameterType.Integer:
                    case BomParameterType.Int:
                    case BomParameterType.Number:
                        return CreateParameterDefinition<int>(name, source, isSystem, comparer);
                    case BomParameterType.Double:
                    case BomParameterType.Float:
                    case BomParameterType.Decimal:
                    case BomParameterType.Value:
                    case BomParameterType.Amount:
                        return CreateParameterDefinition<double>(name, source, isSystem, comparer);
                    default:
                        throw new BomException($"Unknown parameter type: {type}");
                }
            }

            /// <inheritdoc />
            public IBomParameter CreateParameter<T>(string name, T value, BomParameterSource source, bool isSystem, IComparer<IBomParameter> comparer)
            {
                return new BomParameter<T>(name, value, source, comparer, isSystem);
            }

            /// <inheritdoc />
            public IBomParameter CreateParameter<T>(string name, Func<T> valueFactory, BomParameterSource source, bool isSystem, IComparer<IBomParameter> comparer)
            {
                return new BomParameter<T>(name, valueFactory, source, comparer, isSystem);
            }

            /// <inheritdoc />
            public IBomParameter CreateParameter(string name, string value, BomParameterType type, IList<IDocumentReference> documentReferences, BomParameterSource source, bool isSystem, IComparer<IBomParameter> comparer)
            {
                // The type names as in CreateParameterDefinition.
                switch (type)
                {
                    case BomParameterType.String:
                    case BomParameterType.Simple:
                        // String-like types keep the text as given. The other branches first
                        // convert it through ConvertFrom<string>; for example, a Number-typed
                        // value goes through ToInt32 and becomes a BomParameter<int>.
                        return CreateParameter<string>(name, value, documentReferences, source, isSystem, comparer);
                    case BomParameterType.Boolean:
                        return CreateParameter<bool>(name, ConvertFrom<string>.ToBoolean(value), documentReferences, source, isSystem, comparer);
                    case BomParameterType.Integer:
                    case BomParameterType.Int:
                    case BomParameterType.Number:
                        return CreateParameter<int>(name, ConvertFrom<string>.ToInt32(value), documentReferences, source, isSystem, comparer);
                    case BomParameterType.Double:
                    case BomParameterType.Float:
                    case BomParameterType.Decimal:
                    case BomParameterType.Value:
                    case BomParameterType.Amount:
                        return CreateParameter<double>(name, ConvertFrom<string>.ToDouble(value), documentReferences, source, isSystem, comparer);
                    default:
                        throw new BomException($"Unknown parameter type: {type}");
                }
            }

            /// <inheritdoc />
            public IBomParameter CreateParameter(IBomParameterDefinition definition, string value, IList<IDocumentReference> documentReferences = null)
            {
                // Builds a parameter that matches a definition. Name, type, source, system flag
                // and comparer all come from the definition; only the text value and the document
                // references are the caller's, and the references default to null.
                return CreateParameter(definition.Name, value, definition.Type, documentReferences,
                    definition.Source, definition.IsSystem, definition.Comparer);
            }

            /// <inheritdoc />
            public IBomParameter CreateParameter<T>(
                string name, T value, IList<IDocumentReference> documentReferences, BomParameterSource source, bool isSystem = false, IComparer<IBomParameter> comparer = null)
            {
                // Unlike the overloads above, isSystem and comparer are optional here, defaulting
                // to false and null. BomParameter's constructor takes comparer before isSystem.
                return new BomParameter<T>(name, value, documentReferences, source, comparer, isSystem);
            }
        }

        /// <summary>
        /// Lazy with default settings runs the factory delegate once, even when Factory is first
        /// read from several threads at the same time.
        /// </summary>
        private static readonly Lazy<IBomSchemaFactory> factory = new Lazy<IBomSchemaFactory>(
            () => new BomSchemaFactory()
        );

        /// <summary>
        /// Gets the BOM schema factory.
        /// </summary>
        public static IBomSchemaFactory Factory
        {
            get { return factory.Value; }
        }

        /// <summary>
        /// The interface member returns the same shared static factory, so schema.Factory and
        /// BomSchema.Factory are one object.
        /// </summary>
        IBomSchemaFactory IBomSchema.Factory
        {
            get { return Factory; }
        }

        /// <summary>
        /// Gets a reference to the manager that owns this schema.
        /// </summary>
        public IBomManager Manager
        {
            get { return manager; }
        }

        /// <inheritdoc />
        public long Version { get; }

        /// <inheritdoc />
        public string DocumentFileName { get; set; }

        /// <inheritdoc />
        public DateTime CreatedAt { get; set; }

        /// <inheritdoc />
        public IList<IBomComponent> Components
        {
            get { return components; }
        }

        /// <inheritdoc />
        public void AssignComponents(IEnumerable<IBomComponent> otherComponents)
        {
            // After components.Assign fills the list from otherComponents, every component then in
            // the list gets its Schema set to this through a cast to BomComponent. Any other
            // IBomComponent implementation throws InvalidCastException here.
            components.Assign(otherComponents);

            // Update the schemas in the children
            foreach (var c in components)
                c.AsObject().Schema = this;
        }

        /// <inheritdoc />
        public IList<IBomParameterDefinition> ParameterDefinitions
        {
            get { return parameterDefinitions; }
        }

        /// <inheritdoc />
        public IBomParameterDictionary Totals
        {
            get { return totals; }
        }

        /// <inheritdoc />
        public void UpdateTotals()
        {
            // Totals are computed by the manager, not by the schema, and the manager receives this
            // schema to work on. The cast throws InvalidCastException if the manager is not a
            // BomManager.
            Manager.AsObject().UpdateTotals(this);
        }
    }
}
