using System;

namespace Melnotro.ExtensibleLibraries.Service.Security
{
    /// <summary>
    /// Defines methods for an extensible library service authorization manager.
    /// </summary>
    internal interface IAuthorizationManager
    {
        /// <summary>
        /// Returns a value indicating if a type (metadata) is read only.
        /// </summary>
        bool IsTypeReadOnly(Guid typeId);

        /// <summary>
        /// Returns a value indicating if a type extension (metadata) is read only.
        /// </summary>
        bool IsTypeExtensionReadOnly(Guid typeExtensionId);

        /// <summary>
        /// Returns a value indicating if a property id (definition) is read only.
        /// </summary>
        bool IsPropertyReadOnly(PropertyId propertyId);

        /// <summary>
        /// Returns a value indicating if an entity is read only.
        /// </summary>
        public bool IsEntityReadOnly(Guid entityId);

        /// <summary>
        /// Returns a value indicating if an entity extension is read only.
        /// </summary>
        bool IsEntityExtensionReadOnly(EntityExtensionId entityExtensionId);
    }
}
