using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.VariantManager.Contracts.DataModel.Enums;
using Melnotro.VariantManager.Contracts.DataModel.Objects;

namespace Melnotro.VariantManager.DataModel.Objects
{
    /// <summary>
    /// Component from the project, with its library origin and a parameter list that ignores name
    /// case.
    /// </summary>
    [Serializable]
    internal class Component : IComponent
    {
        private readonly Dictionary<string, IParameter> parametersMap =
            new(StringComparer.OrdinalIgnoreCase);
        private readonly List<IParameter> parameters = new();

        /// <summary>
        /// Leaves Identity null, so Equals treats such instances as unequal to everything and
        /// GetHashCode returns 0.
        /// </summary>
        protected Component(string identity)
        {
        }

        public Component(string identity, string name, string designator)
        {
            Identity = identity;
            Name = name;
            Designator = designator;
        }

        /// <summary>
        /// Identifier of the component
        /// </summary>
        public string Identity { get; }

        /// <summary>
        /// Uniqueid path in project component tree
        /// </summary>
        public string? UniqueIdPath { get;  internal set; }

        /// <summary>
        /// Physical path in project component tree
        /// </summary>
        public string? PhysicalPath { get;  internal set; }

        /// <summary>
        /// Text, displayed on schematic document like U1
        /// </summary>
        public string? Name { get;  internal set; }

        /// <summary>
        /// Identifier of instance
        /// </summary>
        public string? Designator { get;  internal set; }

        /// <summary>
        /// Identifier, displayed for each of the instances, instanced from the same type
        /// <example>
        /// 1..3 stands for the first part of U1, second part of U1 and third part of U!
        /// </example>
        /// </summary>
        public string? LogicalDesignator { get;  internal set; }

        /// <summary>
        /// Description of the component
        /// </summary>
        public string? Description { get;  internal set; }

        /// <summary>
        /// Unique and unchangeable identifier of the symbol, present in the library
        /// </summary>
        public string? DesignItemId { get;  internal set; }

        /// <summary>
        /// Unique identifier of the C1000 Vault
        /// </summary>
        public string? VaultGuid { get;  internal set; }

        /// <summary>
        /// Unique identifier of the item in the C1000 Vault
        /// </summary>
        public string? ItemGuid { get;  internal set; }

        /// <summary>
        /// Unique identifier of the revision in the C1000 Vault
        /// </summary>
        public string? RevisionGuid { get;  internal set; }

        /// <summary>
        /// Symbol name nested in symbol library
        /// </summary>
        public string? SymbolReference { get;  internal set; }

        /// <summary>
        /// Source library, where component was loaded from
        /// </summary>
        public string? SourceLibraryName { get;  internal set; }

        /// <summary>
        /// Flag, indicating use of source library name
        /// </summary>
        public bool UseLibraryName { get;  internal set; }

        /// <summary>
        /// Source of the component data
        /// </summary>
        public string? DatabaseTableName { get;  internal set; }

        /// <summary>
        /// Flag, indicating use of database table name
        /// </summary>
        public bool UseDBTableName { get;  internal set; }

        /// <summary>
        /// Name of the footprint, nested in PCB component
        /// </summary>
        public string? FootprintName { get;  internal set; }

        /// <summary>
        /// <inheritdoc cref="LibraryIdentifierKind" path="/remarks"/>
        /// The kind of library used for this component
        /// </summary>
        public LibraryIdentifierKind LibraryIdentifierKind { get;  internal set; } = LibraryIdentifierKind.Unmanaged;

        /// <summary>
        /// Identifier of the library, in which component was instanced from
        /// <para>
        /// link on, or name of integrated library
        /// </para>
        /// <para>
        /// link on or name of database
        /// </para>
        /// </summary>
        public string? LibraryIdentifier { get;  internal set; }

        /// <summary>
        /// Managed by Melnotro 365 Workspace or is not
        /// </summary>
        public bool IsManaged { get; internal set; }

        /// <summary>
        /// Full name of the document, where component is nested
        /// </summary>
        public string? SourceDocumentName { get;  internal set; }

        /// <summary>
        /// True if component is backplane component
        /// </summary>
        public bool IsSameFootprint { get;  internal set; }
        
        public IReadOnlyCollection<IParameter> Parameters => parameters;

        /// <summary>
        /// A parameter whose name already exists, in any casing, is ignored so the list and the map
        /// stay the same size.
        /// </summary>
        internal void AddParameter(IParameter parameter)
        {
            if (!parametersMap.ContainsKey(parameter.Name))
            {
                parameters.Add(parameter);
                parametersMap.Add(parameter.Name, parameter);
            }
        }

        /// <summary>
        /// Removal is keyed by name, so a different instance with the same name clears the map
        /// entry.
        /// </summary>
        internal void RemoveParameter(IParameter parameter)
        {
            if (parametersMap.ContainsKey(parameter.Name))
            {
                parameters.Remove(parameter);
                parametersMap.Remove(parameter.Name);
            }
        }

        internal void ClearParameters()
        {
            parameters.Clear();
            parametersMap.Clear();
        }

        public IParameter? GetParameterByName(string parameterName)
        {
            if (parametersMap.ContainsKey(parameterName))
            {
                return parametersMap[parameterName];
            }

            return null;
        }
        /// <summary>
        /// Equality uses only Identity and requires the exact same runtime type, so a subclass
        /// never equals a base instance.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (obj.GetType() != GetType())
                return false;
            if (ReferenceEquals(this, obj))
                return true;

            return Equals((Component)obj);
        }

        public override int GetHashCode()
        {
            // Null Identity hashes to 0, consistent with Equals, which never matches a null
            // Identity.
            if (Identity == null)
                return 0;
            return Identity.GetHashCode();
        }

        protected bool Equals(Component other)
        {
            return other.Identity is not null && Identity is not null && Identity.Equals(other.Identity);
        }
    }
}
