/*
 * Zone smoothing styles, chamfer or fillet, with Name text; UNKNOWN is default.
 */
using SDKImporter.Common;

namespace KiCadLib.PCB;

enum ZoneSmoothingMode
{
	[Name("UNKNOWN")]
	UNKNOWN,
	[Name("chamfer")]
	CHAMFER,
	[Name("fillet")]
	FILLET,
};
