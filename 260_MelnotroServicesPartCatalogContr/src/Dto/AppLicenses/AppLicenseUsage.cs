/*
 * App license usage kinds, written to JSON by name; Unknown is the zero default.
 */
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.AppLicenses
{
	[JsonConverter(typeof(StringEnumConverter))]
	public enum AppLicenseUsage
	{
		Unknown = 0,

		Trial
	}
}
