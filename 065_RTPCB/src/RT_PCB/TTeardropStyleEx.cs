namespace RT_PCB
{
    public enum TTeardropStyleEx : byte
    {
        eTeardropStyle_Curve,
        eTeardropStyle_Line,
        /// <summary>
        /// Circle aliases curve at 0 and Linear aliases line at 1, so neither adds a value.
        /// </summary>
        RT_Teardrop_Style_Circle = eTeardropStyle_Curve,
        RT_Teardrop_Style_Linear = eTeardropStyle_Line,
    }

    public static class TTeardropStyleExConsts
    {
        public const TTeardropStyleEx First = TTeardropStyleEx.eTeardropStyle_Curve;
        public const TTeardropStyleEx Last = TTeardropStyleEx.eTeardropStyle_Line;
    }
}
