/*
 * Default font face name and size for schematic text, as constants.
 */
namespace KiCadLib.SCH
{
    class KiCadDefFont
    {
        public const string DefaultFontFaceName = "Yu Gothic UI Light";
        public const int DefaultFontSize = 50;
    }
}
