/*
 * Text mirroring options; MX carries the Name "Mirror", and UNKNOWN is the default.
 */
using SDKImporter.Common;

namespace KiCadLib.PCB;

enum TextFlip
{
    [Name("UNKNOWN")]
    UNKNOWN,
    [Name("Mirror")]
    MX,
};
