namespace SCHInterfaces
{
    /// <summary> TCursorShape </summary>
    public enum TCursorShape : byte
    {
        /// <summary>  eSmallCross_CursorShape (0) </summary>
        eSmallCross_CursorShape = 0,
        /// <summary>  eCursorInternational (1) </summary>
        eCursorInternational = 1,
    }

    /// <summary> TCursorShape Constants </summary>
    public static class TCursorShapeConsts
    {
        /// <summary> TCursorShape. First enum value </summary>
        public const TCursorShape First = SCHInterfaces.TCursorShape.eSmallCross_CursorShape;
        /// <summary> TCursorShape. Last enum value </summary>
        public const TCursorShape Last = SCHInterfaces.TCursorShape.eCursorInternational;
    }
}
