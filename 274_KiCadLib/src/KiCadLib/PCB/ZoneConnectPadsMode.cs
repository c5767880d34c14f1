/*
 * Zone pad connection modes with Name text; THERMAL, the zero value, is default.
 */
using SDKImporter.Common;

namespace KiCadLib.PCB;

enum ZoneConnectPadsMode
{
	[Name("")]
	THERMAL,
	[Name("yes")]
	SOLID,
	[Name("thru_hole_only")]
	THRU_HOLE_ONLY,
	[Name("no")]
	NO_CONNECT,
};
