/*
 * Declares the contracts of the extensible library model, in which types, properties and entities
 * are described entirely by metadata rather than by C# classes. The definition interfaces
 * ITypeDefinition, IPropertyDefinition and IEntityDefinition carry the editable shape. The
 * metadata interfaces extend them with the identity, source and read-only flags that a loaded item
 * has. Provider interfaces offer lookups by Guid or PropertyId, and IExtensibleLibraryDataSource
 * brings them together with add, update, remove and commit operations. Remote sources are reached
 * through IServiceClientFactory, which creates an inactive IServiceClient that exposes an
 * IExtensibleLibraryService.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.ComponentModel;

using Melnotro.Data.Dimensional;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Globalization;
using Melnotro.Infrastructure.Validation;

#endregion Usings

namespace Melnotro.ExtensibleLibraries
{
    /// <summary>
    /// Lookups over type metadata by Guid; in IsTypeOfType the first argument is the type being
    /// tested and the second is the type it must satisfy.
    /// </summary>
    public interface ITypeMetadataProvider
    {
        #region Methods

        IEnumerable<ITypeMetadata> GetInheritedTypes(Guid baseTypeId);

        IEnumerable<ITypeMetadata> GetDerivedTypes(Guid baseTypeId);

        ITypeMetadata GetTypeMetadata(Guid typeId);

        bool IsTypeOfType(Guid typeIdToCheck, Guid requiredTypeId);

        #endregion Methods
    }

    /// <summary>
    /// Provides information about generic entities
    /// </summary>
    public interface IEntityProvider
    {
        #region Methods

        IEnumerable<IEntity> GetAllEntities();

        IEnumerable<IEntity> GetEntitiesOfType(Guid typeId);

        IEntity GetEntity(Guid entityId);

        /// <summary>
        /// Unlike GetEntity, this returns a nullable EntityReference, so callers must test HasValue
        /// before reading the result.
        /// </summary>
        EntityReference? GetEntityReference(Guid entityId);
        #endregion Methods
    }

    /// <summary>
    /// Provides linked objects connected to different entities/propeties by the metadata source/API itself
    /// </summary>
    public interface ILinkedObjectsProvider
    {
        #region Methods

        /// <summary>
        /// Linked objects come back as a read-only map from a string key to an untyped value, so
        /// each caller casts a value to the type it expects.
        /// </summary>
        IReadOnlyDictionary<string, object> GetLinkedObjectsForType(Guid typeId);

        IReadOnlyDictionary<string, object> GetLinkedObjectsForProperty(PropertyId propertyId);

        #endregion Methods
    }

    public interface IEnumValue
    {
        #region Properties

        object Value { get; }

        LString DisplayName { get; }

        LString Description { get; }

        int DefaultOrdering { get; }

        #endregion Properties
    }

    public interface IPropertyDefinition
    {
        #region Properties

        string PropertyName { get; }

        /// <summary>
        /// Raw display name, as defined in scope of parent type. Can be empty!
        /// </summary>
        LString DisplayName { get; }

        /// <summary>
        /// A trimmed display name, with empty values replaced by PropertyName
        /// </summary>
        string ActualDisplayName { get; }

        LString Description { get; }

        int DefaultOrdering { get; }

        Type PropertyType { get; }

        bool IsEnum { get; }
        /// <summary>
        /// EnumValues is read together with IsEnum; each element is an IEnumValue, so every value
        /// carries its own display name, description and ordering.
        /// </summary>
        IEnumerable<IEnumValue> EnumValues { get; }

        bool IsCollection { get; }
        // NOTE: important! any collection of strings MUST be set (either via arrays or via hash sets), property value with simple value containing substring ", " will crash (comma is used in the serialization of arrays)
        bool IsSet { get; }

        bool IsOptional { get; }
        bool IsReadOnly { get; }
        bool AllowFreeText { get; }

        Guid? ExtensibleTypeId { get; }



        /// <summary>
        /// Dimension, MinValue and MaxValue are nullable value types, so each one can be absent
        /// independently of the others.
        /// </summary>
        Dimension? Dimension { get; }
        IDimUnitPreferences DimUnitPreferences { get; }
        DimValue? MinValue { get; }
        DimValue? MaxValue { get; }

        /// <summary>
        /// Only valid for 'simple' (IsOptional == false) properties, only used if DefaultValueExpression is NULL or EMPTY
        /// For Optional (nullable) properties default value is always NULL
        /// </summary>
        object DefaultValue { get; }

        #endregion Properties
    }

    /// <summary>
    /// Adds to IPropertyDefinition the identity and origin a property has once it belongs to a
    /// loaded type; the data source addresses properties by this PropertyId rather than by name.
    /// </summary>
    public interface IPropertyMetadata : IPropertyDefinition
    {
        #region Properties

        PropertyId Id { get; }

        /// <summary>
        /// The source of the type definition: E.g. path to the patterns file or the included JSON object
        /// Used to identify the source of the metadata and to implement revert any changes to the source metadata
        /// </summary>
        string Source { get; }
        bool IsMetadataReadOnly { get; }

        IReadOnlyDictionary<string, object> LinkedObjects { get; }

        #endregion Properties
    }

    /// <summary>
    /// Names one origin of metadata and entities by Name and Uri;
    /// IServiceClientFactory.CreateClient takes one to build a client, and
    /// IExtensibleLibraryDataSource.SetSources takes a whole set.
    /// </summary>
    public interface ISourceDefinition
    {
        #region Properties

        string Name { get; }
        System.Uri Uri { get; }

        bool IsReadOnly { get; }

        #endregion Properties
    }

    /// <summary>
    /// A source that also exposes the remote IExtensibleLibraryService; clients created by
    /// IServiceClientFactory start with IsActive false, so a caller activates one before relying on
    /// it.
    /// </summary>
    public interface IServiceClient : ISourceDefinition
    {
        #region Properties
        Service.IExtensibleLibraryService Service { get; }

        #endregion Properties

        #region Methods

        void Activate();

        void Deactivate();

        bool IsActive { get; }

        #endregion Methods
    }

    public interface IServiceClientFactory
    {
        #region Methods

        /// <summary>
        /// Creates WCF SOAP client connected to the endpoint specified by <paramref name="sourceDefinition"/>
        /// </summary>
        /// <param name="sourceDefinition"></param>
        /// <returns>The client having IsActive = false</returns>
        IServiceClient CreateClient(ISourceDefinition sourceDefinition);

        #endregion Methods
    }

    /// <summary>
    /// The editable shape of an extensible type: BaseTypeId links it to its parent type, and
    /// Properties are keyed by a string.
    /// </summary>
    public interface ITypeDefinition
    {
        #region Properties

        Guid Id { get; }

        Guid BaseTypeId { get; }
        bool IsAbstract { get; }

        string TypeName { get; }  // immutable!

        /// <summary>
        /// Raw display name, as defined in scope of single type! Can be empty/null
        /// </summary>
        LString DisplayName { get; }

        /// <summary>
        /// A trimmed display name, with empty values replaced by TypeName
        /// </summary>
        string ActualDisplayName { get; }

        LString Description { get; }
        int DefaultOrdering { get; }

        /// <summary>
        /// Both lists hold property names as strings, not property values.
        /// </summary>
        IEnumerable<string> ShortDisplayNameProperties { get; }
        IEnumerable<string> DisplayNameProperties { get; }

        IReadOnlyHashedCollection<string, IPropertyDefinition> Properties { get; }

        #endregion Properties
    }

    /// <summary>
    /// Provides information about individual extensible types
    /// Type metadata is set of attributes describing extensible type in terms that can be presented to the end user and/or saved to persistent storage.
    /// I.e. you don't need any C# types definitions at all - everything is represented through entity attributes.
    /// Types objects are always read only, to modify types use <see cref="IExtensibleTypeRepository"/> services
    /// </summary>
    public interface ITypeMetadataSource
    {
        #region Methods

        bool IsTypeMetadataExist(Guid typeId);

        #endregion Methods
    }

    /// <summary>
    /// Extensible type metadata
    /// </summary>
    public interface ITypeMetadata : ITypeDefinition
    {
        #region Properties

        /// <summary>
        /// The source of the type definition: E.g. path to the patterns file or the included JSON object
        /// Used to identify the source of the metadata and to implement revert any changes to the source metadata
        /// </summary>
        string Source { get; }

        bool IsMetadataReadOnly { get; }

        ITypeMetadata BaseType { get; }
        /// <summary>
        /// InheritedTypes is keyed by the type Guid, the same key that IsOfType takes.
        /// </summary>
        IReadOnlyHashedCollection<Guid, ITypeMetadata> InheritedTypes { get; }

        #endregion Properties

        #region Methods

        bool IsOfType(Guid typeId);

        /// <summary>
        /// These members hide the ITypeDefinition ones with new, so code holding an ITypeDefinition
        /// reference reaches the base declarations and an implementation must serve both; here
        /// Properties is keyed by PropertyId instead of by a string.
        /// </summary>
        new IEnumerable<string> ShortDisplayNameProperties { get; }
        new IEnumerable<string> DisplayNameProperties { get; }

        new IReadOnlyHashedCollection<PropertyId, IPropertyMetadata> Properties { get; }
        /// <summary>
        /// DefaultProperties is keyed by string, alongside the PropertyId-keyed Properties, so both
        /// kinds of key have a lookup.
        /// </summary>
        IReadOnlyHashedCollection<string, IPropertyMetadata> DefaultProperties { get; }

        IReadOnlyDictionary<string, object> LinkedObjects { get; }
        #endregion Methods
    }

    /// <summary>
    /// Provides information for an individual extensible entity
    /// It is a snapshot of specific type extension (child type attributes) + type definition (base type attributes)
    /// Extensible type entities are immutable, even if underlying metadata is changed metadata objects are linked to
    /// </summary>
    public interface IEntity : IEntityDefinition
    {
        #region Properties

        string Source { get; }

        /// <summary>
        /// Reference is non-nullable here, unlike the result of IEntityProvider.GetEntityReference.
        /// </summary>
        EntityReference Reference { get; }

        ITypeMetadata Type { get; }

        IEnumerable<object> ShortDisplayNameParts { get; }
        IEnumerable<object> DisplayNameParts { get; }

        string ShortDisplayName { get; }
        string DisplayName { get; }

        bool IsReadOnly { get; }

        /// <summary>
        /// Redeclares Properties with the same type as IEntityDefinition.Properties and hides it;
        /// an implementer may back both with one dictionary or implement each one explicitly.
        /// </summary>
        IReadOnlyDictionary<string, object> Properties { get; }

        #endregion Properties
    }

    /// <summary>
    /// The editable shape of an entity; AddEntity, UpdateEntity and ValidateEntityDefinition on the
    /// data source accept this rather than a full IEntity.
    /// </summary>
    public interface IEntityDefinition
    {
        #region Properties

        /// <summary>
        /// Entity guid
        /// </summary>
        Guid Id { get; }

        /// <summary>
        /// Typeid
        /// </summary>
        Guid TypeId { get; }

        /// <summary>
        /// Revision Id, available for sources supporting versioning
        /// </summary>
        Guid RevisionId { get; }

        /// <summary>
        /// Revision Date, available for sources supporting versioning
        /// </summary>
        DateTime RevisionDate { get; }

        /// <summary>
        /// Values are keyed by a string here, while SetEntityProperty and RemoveEntityProperty
        /// address a property by PropertyId.
        /// </summary>
        IReadOnlyDictionary<string, object> Properties { get; }

        #endregion Properties
    }

    /// <summary>
    /// Extensible Libraries DataSource interface, ie read-write access to the data-source
    /// </summary>
    public interface IExtensibleLibraryDataSource : IEntityLibrary, ITypeMetadataProvider, IEntityProvider, INotifyPropertyChanged, ITypeMetadataSource
    {
        #region Properties

        /// <summary>
        /// Sources is read-only, and the whole set is replaced through SetSources.
        /// </summary>
        IEnumerable<ISourceDefinition> Sources { get; }

        #endregion Properties

        #region Methods

        void SetSources(IEnumerable<ISourceDefinition> sources);

        /// <summary>
        /// The add methods take a source string and return the resulting metadata, while the update
        /// and remove methods address existing items by id alone.
        /// </summary>
        ITypeMetadata AddType(ITypeDefinition typeDefinition, string source);

        void UpdateType(ITypeDefinition typeDefinition);

        void RemoveType(Guid typeId);

        IPropertyMetadata GetTypeProperty(PropertyId propertyId);

        IPropertyMetadata AddTypeProperty(Guid typeId, IPropertyDefinition propertyDefinition, string source);

        IPropertyMetadata UpdateTypeProperty(PropertyId propertyId,IPropertyDefinition propertyDefinition);

        void RemoveTypeProperty(PropertyId propertyId);

        /// <summary>
        /// Renaming has its own call, separate from UpdateTypeProperty, and GetRenamedProperties
        /// maps each PropertyId to a string.
        /// </summary>
        void RenameTypeProperty(PropertyId propertyId, string newPropertyName);

        void AddEntity(IEntityDefinition entity, string source);

        void UpdateEntity(IEntityDefinition entity);

        void RemoveEntity(Guid entityId);

        void SetEntityProperty(Guid entityId, PropertyId propertyId, object propertyValue);

        void RemoveEntityProperty(Guid entityId, PropertyId propertyId);

        void UpdateEntityType(Guid entityId, Guid typeId);

        /// <summary>
        /// Returns a result for one definition without storing it; the ValidationResult property is
        /// a separate result held by the data source.
        /// </summary>
        IValidationResult ValidateEntityDefinition(IEntityDefinition entityDefinition);

        IReadOnlyDictionary<PropertyId, string> GetRenamedProperties();
        bool HaveModifiedProperties();

        IValidationResult ValidationResult { get; }
        /// <summary>
        /// Through INotifyPropertyChanged the data source can raise PropertyChanged, so bound
        /// clients can follow properties such as HasChanges and ValidationResult.
        /// </summary>
        bool HasChanges { get; }
        void CommitChangesToSources();
        void ResetChanges();
        void ClearAllAndResetChanges();
        
        /// <summary>
        /// Force refresh all the sources
        /// </summary>
        void RefreshSources();
        #endregion Methods
    }
}
