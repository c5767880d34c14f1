/*
 * Plain value bundle describing a pad's drill: its shape, size and tolerances, tool code and
 * plating, a grid of rows and columns with spacing and stagger, the drill symbol drawn for it, and
 * an offset. As a struct it is copied on assignment, so changes to a copy leave the original
 * unchanged.
 */
namespace Melnotro.Importers.Allegro.FileReader.BoardData
{
    public struct PadDrillInfo
    {
        public DrillShape DrillShape;
        public int DrillSize;
        public int TolerancePositive;
        public int ToleranceNegative;

        public string DrillToolSize; //tool code
        public string NonStandardDrill;
        public bool Plated;

        public uint DrillRows;
        public uint DrillColumns;
        public int ClearanceBetweenCols;
        public int ClearanceBetweenRows;
        public bool DrillsStaggered;
        public SymbolType DrillSymbol;
        public string DrillSymbolText;
        public int DrillFigureWidth;
        public int DrillFigureHeight;
        public int DrillOffsetX;
        public int DrillOffsetY;
    }
}
