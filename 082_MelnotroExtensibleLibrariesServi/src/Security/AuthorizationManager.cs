/*
 * Answers every read-only query with the one flag fixed at construction and ignores the given ids,
 * so types, extensions, properties, entities and entity extensions are either all read-only or all
 * writable.
 */
using Melnotro.ExtensibleLibraries;

namespace Melnotro.ExtensibleLibraries.Service.Security;

internal class AuthorizationManager : IAuthorizationManager
{
    public AuthorizationManager(bool isReadOnly)
    {
        IsReadOnly = isReadOnly;
    }

    public bool IsReadOnly { get; }

    public bool IsTypeReadOnly(Guid typeId) => IsReadOnly;

    public bool IsTypeExtensionReadOnly(Guid typeExtensionId) => IsReadOnly;

    public bool IsPropertyReadOnly(PropertyId propertyId) => IsReadOnly;

    public bool IsEntityReadOnly(Guid entityId) => IsReadOnly;

    public bool IsEntityExtensionReadOnly(EntityExtensionId entityExtensionId) => IsReadOnly;
}
