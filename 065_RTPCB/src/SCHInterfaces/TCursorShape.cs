namespace SCHInterfaces
{
    /// <summary> TCursorShape </summary>
    public enum TCursorShape : byte
    {
        /// <summary>  eSmallCross_CursorShape (0) </summary>
        eSmallCross_CursorShape = 0,
        /// <summary>  eCursorInternational (1) </summary>
        eCursorInternational = 1,
        // Part 146's painted cursors: a cross, a cross over the whole document, a small and a smallest diagonal cross.
        CsCross = 2,
        CsCrossDoc = 3,
        CsCrossSmall = 4,
        CsCrossSmallSmall = 5
    }

    /// <summary> TCursorShape Constants </summary>
    public static class TCursorShapeConsts
    {
        /// <summary> TCursorShape. First enum value </summary>
        public const TCursorShape First = SCHInterfaces.TCursorShape.eSmallCross_CursorShape;
        /// <summary> TCursorShape. Last enum value </summary>
        public const TCursorShape Last = SCHInterfaces.TCursorShape.CsCrossSmallSmall;
    }
}
