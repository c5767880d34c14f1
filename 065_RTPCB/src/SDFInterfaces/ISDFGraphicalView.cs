/*
 * Declares the COM contract for the graphical view that hosts charts. It exposes native window and
 * object handles, the chart collection, a painter and the last clicked position. It also covers
 * hit testing and highlighting of primitives, redrawing to a device context, chart and plot sizes
 * in pixels and in mils, metafile output, and enabling a cursor on a wave. Placeholder slots sit
 * between groups so the usable members keep their positions.
 */
using BasicTypes;
using Rt_SimView;
using rt_basic;
using RT_VCLCallerInterface;
using System.Runtime.InteropServices;

namespace SDFInterfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("CFFFA9A2-8BC1-404B-8331-B501C07A4C73")]
    public interface ISDFGraphicalView
    {        
        // Functions
        nint GetProperty_WindowHandle(); // read only
        nint GetProperty_Handle(); // read only
        [return: MarshalAs(UnmanagedType.Interface)]
        IChartCollection GetProperty_Charts(); // read only
        [return: MarshalAs(UnmanagedType.Interface)]
        IPainter GetProperty_Painter(); // read only
        int GetProperty_LastClickedX(); // read only
        int GetProperty_LastClickedY(); // read only

        void CreateBarManager();
        /// <summary>
        /// These six placeholders hold positions between CreateBarManager and
        /// GetEditablePrimitiveAtXY.
        /// </summary>
        void DoNotUse_ScreenToClientMils_7();
        void DoNotUse_ClientMilsToScreen_8();
        void DoNotUse_XPixelsToMils_9();
        void DoNotUse_YPixelsToMils_10();
        void DoNotUse_XMilsToPixels_11();
        void DoNotUse_YMilsToPixels_12();

        /// <summary>
        /// Takes integer X and Y and returns the editable primitive found at that point as an
        /// IPrimitive.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitive GetEditablePrimitiveAtXY(int argX, int argY);
        void GraphicallyInvalidate([In][MarshalAs(UnmanagedType.Interface)] IPrimitive argPrimitive);
        /// <summary>
        /// The primitive is passed in only, and argHide is a one-byte boolean chosen by the caller.
        /// </summary>
        void GraphicallyHighlight([In][MarshalAs(UnmanagedType.Interface)] IPrimitive argPrimitive, [MarshalAs(UnmanagedType.I1)] bool argHide);

        /// <summary>
        /// The device context is passed as a native-sized handle.
        /// </summary>
        void RedrawToDC(nint argDC);
        void DoNotUse_DrawPrimitiveToDC_17();
        void DoNotUse_ZoomToRect_18();
        /// <summary>
        /// Width and height come in both pixels and mils, while plot width comes only in mils.
        /// </summary>
        int GetChartWidthInPixels();
        int GetChartHeightInPixels();
        int GetChartWidthInMils();
        int GetChartHeightInMils();
        int GetPlotWidthInMils();
        void UpdateEnvironment();
        void DoNotUse_GetChartTabDropIndex_25();
        void DoNotUse_GetChartTabInsertionPoint_26();

        /// <summary>
        /// Takes a file name and a one-byte flag selecting clipboard output.
        /// </summary>
        void PerformWriteMetafile([MarshalAs(UnmanagedType.BStr)] string argFileName, [MarshalAs(UnmanagedType.I1)] bool argClipboardFlag);
        /// <summary>
        /// A cursor index is tied to a plotted wave here, and DisableCursor takes that same index.
        /// </summary>
        void EnableCursor(int argCursorIndex, [MarshalAs(UnmanagedType.Interface)] IPlottedWave argWave);
        void DisableCursor(int argCursorIndex);
        void DoNotUse_PerformPrint_30();
    }
}
