/*
 * Schematic orientations: four R rotations, then four M forms; UNKNOWN is default.
 */
namespace KiCadLib.SCH;

enum SchOrientation
{
	UNKNOWN,
	R0,
	R90,
    R180,
	R270,

	MX,
	MY,
	MXR90,
	MYR90,
};
