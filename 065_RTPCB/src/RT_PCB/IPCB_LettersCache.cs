/*
 * Declares the COM interface to a native letter cache. It measures an IPCB_Text's bounding
 * rectangle, returns IPCB_LetterCacheItem entries per character, and yields IPCB_GeometricPolygon
 * outlines for a character, either directly or by transforming a cached item at an x position.
 */
using Basic;
using System.Runtime.InteropServices;


namespace RT_PCB
{
    #region Interfaces

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("e98e3adb-d5e3-411b-990c-57c1713c3596")]
    public interface IPCB_LettersCache
    {
        nint I_ObjectAddress();

        /// <summary>
        /// This parameterless method still occupies a vtable slot, so it must stay here for the
        /// members after it to reach their own slots.
        /// </summary>
        void DoNotUse_PlotText_1();

        TCoordRect TextBoundingRectangle([In] [MarshalAs(UnmanagedType.Interface)] IPCB_Text argText);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LetterCacheItem GetLetter(char argLetter, 
            [In] [MarshalAs(UnmanagedType.Interface)] IPCB_Text argText);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetLetterPolygon(char argLetter, int argPos, 
            [In] [MarshalAs(UnmanagedType.Interface)] IPCB_Text argText, 
            [MarshalAs(UnmanagedType.Interface)] out IPCB_GeometricPolygon argPolygon,
            [In] [MarshalAs(UnmanagedType.I1)] bool argForceConvertSpecialString);

        /// <summary>
        /// Overloads occupy separate vtable slots in declaration order; this one adds argXPos
        /// before the out polygon. The runtime wraps the out pointer, and a null from the callee
        /// arrives as null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetLetterPolygon(char argLetter, int argPos, 
            [In] [MarshalAs(UnmanagedType.Interface)] IPCB_Text argText, 
            [In] int argXPos, 
            [MarshalAs(UnmanagedType.Interface)] out IPCB_GeometricPolygon argPolygon,
            [In] [MarshalAs(UnmanagedType.I1)] bool argForceConvertSpecialString);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTransformedPolygon([In] [MarshalAs(UnmanagedType.Interface)] IPCB_LetterCacheItem argLetter, 
            [In] [MarshalAs(UnmanagedType.Interface)] IPCB_Text argText, 
            [In] int argXPos, 
            [MarshalAs(UnmanagedType.Interface)] out IPCB_GeometricPolygon argPolygon);

        int GetMaxTextHeight();

        void SetMaxTextHeight([In] int argHeight);

        void CheckLettersAvailableInStoredCache([In] [MarshalAs(UnmanagedType.BStr)] string argStr, [In] [MarshalAs(UnmanagedType.Interface)] IPCB_Text argText);
    }
    #endregion
}
