/*
 * Holds a configuration switch name; lookups match the string value, not the constant's name.
 */
namespace Melnotro.Services.PartCatalog.Contracts.Options
{
    public static class ApiSwitches
    {
	    public const string UseSiliconExpertClientMock = "UserSiliconExpertClientMock";
	}
}
