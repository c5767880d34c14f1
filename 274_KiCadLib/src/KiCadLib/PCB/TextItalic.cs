/*
 * Italic text style with its Name text; UNKNOWN is the zero default.
 */
using SDKImporter.Common;

namespace KiCadLib.PCB;

enum TextItalic
{
    [Name("UNKNOWN")]
    UNKNOWN,
    [Name("italic")]
    Itallic,
};
