/*
 * Zone hatch styles; LINE is named "none" and HATCHED is named "edge".
 */
using SDKImporter.Common;

namespace KiCadLib.PCB;

enum ZoneHatchMode
{
	[Name("UNKNOWN")]
	UNKNOWN,
	[Name("none")]
	LINE,
	[Name("edge")]
	HATCHED,
	[Name("full")]
	FULL_HATCHED,
};
