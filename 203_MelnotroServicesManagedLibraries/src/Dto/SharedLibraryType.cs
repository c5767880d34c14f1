/*
 * Library kinds. Requests send the member name, e.g. "Tenant", via ToString.
 */
namespace Melnotro.Services.ManagedLibraries.Contracts.Dto
{
    public enum SharedLibraryType
    {
        Undefined = 0,
        Default = 1,
        Tenant = 2
    }
}
