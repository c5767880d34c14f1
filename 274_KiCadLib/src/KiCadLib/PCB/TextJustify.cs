/*
 * Text justification, each member tagged lowercase; UNKNOWN is the zero default.
 */
using SDKImporter.Common;

namespace KiCadLib.PCB;

enum TextJustify
{
    [Name("UNKNOWN")]
	UNKNOWN,
	[Name("right")]
	RIGHT,
	[Name("center")]
	CENTER,
	[Name("left")]
	LEFT,
};
