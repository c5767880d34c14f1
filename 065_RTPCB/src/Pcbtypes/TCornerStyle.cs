namespace Pcbtypes
{
    /// <summary>
    /// Interop copy of RT_PCB.TCornerStyle; TCornerStyleConsts beside it gives the bounds.
    /// </summary>
    public enum TCornerStyle : byte
    {
        eCornerStyle_90 = 0,
        eCornerStyle_45 = 1,
        eCornerStyle_Round = 2,
    }
}
