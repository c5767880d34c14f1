namespace DrillManager
{
    /// <summary>
    /// Describes how the symbol displayed above the holes should look like. Used by ISharedDHGSettings2.
    /// </summary>
    public enum THoleSymbol : byte
    {
        /// <summary>
        /// Not used. Use a square with a point under it.
        /// </summary>
        eDrawingSquare = 0,
        /// <summary>
        /// Not used. Use a filled circle.
        /// </summary>
        eDrawingCircle = 1,
        /// <summary>
        /// Not used. Use a triangle.
        /// </summary>
        eDrawingTriangle = 2,
        /// <summary>
        /// Not used. Use a six-faced star.
        /// </summary>
        eDrawing6Star = 3,
        /// <summary>
        /// Not used. Use a four-faced star.
        /// </summary>
        eDrawing4Star = 4,
        /// <summary>
        /// Not used. Use a cross.
        /// </summary>
        eDrawingCross = 5,
        /// <summary>
        /// Not used. Use an X.
        /// </summary>
        eDrawingX = 6,
        /// <summary>
        /// Not used. Use a diamond.
        /// </summary>
        eDrawingDiamond = 7,
        /// <summary>
        /// Not used. Use a square.
        /// </summary>
        eDrawingSquareA = 8,
        /// <summary>
        /// Not used. Use a circle.
        /// </summary>
        eDrawingCircleA = 9,
        /// <summary>
        /// Not used. Use a triangle.
        /// </summary>
        eDrawingTriangleA = 10,
        /// <summary>
        /// Not used. Use a six-faced star.
        /// </summary>
        eDrawing6StarA = 11,
        /// <summary>
        /// Not used. Use a four-faced star.
        /// </summary>
        eDrawing4StarA = 12,
        /// <summary>
        /// Not used. Use a cross.
        /// </summary>
        eDrawingCrossA = 13,
        /// <summary>
        /// Not used. Use an X.
        /// </summary>
        eDrawingXA = 14,
        /// <summary>
        /// Not used. Use a diamond.
        /// </summary>
        eDrawingDiamondA = 15
    }
    /// <summary>
    /// First and Last span 0 to 15, covering all sixteen symbols; the A-suffixed values 8 to 15
    /// follow the first eight in the same shape order.
    /// </summary>
    public static class THoleSymbolConsts
    {
        public const THoleSymbol First = THoleSymbol.eDrawingSquare;
        public const THoleSymbol Last = THoleSymbol.eDrawingDiamondA;
    }
}
