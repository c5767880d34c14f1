/*
 * Fixed color values for schematic elements, each packed into an int. Several names share one
 * value, for instance the wire and junction colors, or the sheet and component field colors. Each
 * is still a separate constant, so changing one leaves the others as they are.
 */
namespace KiCadLib.SCH
{
    class KiCadColor
    {
        public const int GeneralWire = 0x00008400;
        public const int GeneralBus = 0x00840000;
        public const int GeneralJunction = 0x00008400;
        public const int GeneralLabel = 0x00000000;// BLACK;
        public const int GeneralGlobalLabel = 0x00000084;// RED;
        public const int GeneralNetName = 0x00008484;// BROWN;
        public const int GeneralNotes = 0x00C20000;
        public const int GeneralNoConnectSymbol = 0x00840000;

        /// <summary>
        /// Same value as GeneralGlobalLabel, ComponentPin, ComponentPinNumber, MiscWorksheet and
        /// DefaultAdOutline.
        /// </summary>
        public const int ComponentBodyOutline = 0x00000084;// RED;
        public const int ComponentBodyBackground = 0x00C2FFFF;
        public const int ComponentPin = 0x00000084;// RED;
        public const int ComponentPinNumber = 0x00000084;// RED;
        public const int ComponentPinName = 0x00848400;
        public const int ComponentReference = 0x00848400;
        public const int ComponentValue = 0x00848400;
        public const int ComponentField = 0x00840084;

        public const int Sheet = 0x00840084;
        public const int SheetFileName = 0x00008484;// BROWN;
        public const int SheetName = 0x00848400;
        public const int SheetLabel = 0x00008484;// BROWN;
        public const int HierarchicalLabel = 0x00008484;// BROWN;
        public const int HierarchicalLabelFill = 0x00F8FCFF;

        public const int MiscBackground = 0x00FFFFFF;// WHITE;
        public const int MiscWorksheet = 0x00000084;// RED;

        /// <summary>
        /// DefaultRectPen repeats this value.
        /// </summary>
        public const int DefaultAdBody = 0x00FF0000;// BLUE;
        public const int DefaultAdOutline = 0x00000084;// RED;
        public const int DefaultAdFill = 0x0084FFFF;// light yellow

        public const int DefaultRectPen = 0x00FF0000;
    }
}
