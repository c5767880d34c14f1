namespace SCHInterfaces
{
    /// <summary> TAutoPanStyle </summary>
    public enum TAutoPanStyle : byte
    {
        /// <summary>  cAutoPanStyle_None (0) </summary>
        cAutoPanStyle_None = 0,
        /// <summary>  cAutoPanStyle_FixedJump (1) </summary>
        cAutoPanStyle_FixedJump = 1,
        // Part 137's name for no auto-pan.
        eAutoPanOff = cAutoPanStyle_None,
    }

    /// <summary> TAutoPanStyle Constants </summary>
    public static class TAutoPanStyleConsts
    {
        /// <summary> TAutoPanStyle. First enum value </summary>
        public const TAutoPanStyle First = SCHInterfaces.TAutoPanStyle.cAutoPanStyle_None;
        /// <summary> TAutoPanStyle. Last enum value </summary>
        public const TAutoPanStyle Last = SCHInterfaces.TAutoPanStyle.cAutoPanStyle_FixedJump;
    }
}
