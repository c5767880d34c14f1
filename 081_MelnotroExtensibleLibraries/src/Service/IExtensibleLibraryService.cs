/*
 * Declares the WCF SOAP contract for a remote extensible library. It offers get, add, update and
 * remove operations for types, type extensions, entities and entity extensions, plus ClearAll and
 * ClearAllEntities. Types travel as TypeMetadataDto and type extensions as
 * TypeExtensionMetadataDto. Every operation is synchronous and marked OperationContract, so each
 * one is a separate SOAP call.
 */
#region Usings
using System;
using System.Collections.Generic;
using System.ServiceModel;

#endregion Usings

namespace Melnotro.ExtensibleLibraries.Service
{
    [ServiceContract(Namespace="http://extlib.example/ns/Data/ExtensibleLibraries")]
    public interface IExtensibleLibraryService
    {
        #region Methods

        [OperationContract]
        void ClearAll();

        [OperationContract]
        void ClearAllEntities();

        /// <summary>
        /// WCF serializes a sequence result as a collection in the reply, so the whole set arrives
        /// in one response.
        /// </summary>
        [OperationContract]
        IEnumerable<TypeMetadataDto> GetInheritedTypes(Guid baseTypeId);

        [OperationContract]
        TypeMetadataDto GetTypeMetadata(Guid typeId);

        [OperationContract]
        void AddType(TypeMetadataDto type);

        [OperationContract]
        void UpdateType(TypeMetadataDto type);

        [OperationContract]
        void RemoveType(Guid typeId);

        /// <summary>
        /// A type extension is fetched either by the id of the extended type or by its own
        /// extension id; these are different Guid keys.
        /// </summary>
        [OperationContract]
        TypeExtensionMetadataDto GetTypeExtensionMetadataForType(Guid typeId);

        [OperationContract]
        IEnumerable<TypeExtensionMetadataDto> GetAllTypeExtensions();

        [OperationContract]
        TypeExtensionMetadataDto GetTypeExtensionMetadata(Guid typeExtensionId);

        [OperationContract]
        void AddTypeExtension(TypeExtensionMetadataDto typeExtension);

        [OperationContract]
        void UpdateTypeExtension(TypeExtensionMetadataDto typeExtension);

        [OperationContract]
        void RemoveTypeExtension(Guid typeExtensionId);

        [OperationContract]
        IEnumerable<EntityDto> GetAllEntities();

        [OperationContract]
        IEnumerable<EntityDto> GetEntitiesOfType(Guid typeId);

        [OperationContract]
        EntityDto GetEntity(Guid entityId);

        [OperationContract]
        void AddEntity(EntityDto entity);

        [OperationContract]
        void UpdateEntity(EntityDto entity);

        [OperationContract]
        void RemoveEntity(Guid entityId);

        [OperationContract]
        IEnumerable<EntityExtensionDto> GetAllEntityExtensions();

        [OperationContract]
        IEnumerable<EntityExtensionDto> GetEntityExtensionsForEntity(Guid entityId);

        /// <summary>
        /// Entity extensions are addressed by an EntityExtensionId rather than a Guid, while
        /// GetEntityExtensionsForEntity lists every extension of one entity.
        /// </summary>
        [OperationContract]
        EntityExtensionDto GetEntityExtension(EntityExtensionId entityExtensionId);

        [OperationContract]
        void AddEntityExtension(EntityExtensionDto entity);

        [OperationContract]
        void UpdateEntityExtension(EntityExtensionDto entity);

        [OperationContract]
        void RemoveEntityExtension(EntityExtensionId entityExtensionId);
        #endregion Methods
    }
}
