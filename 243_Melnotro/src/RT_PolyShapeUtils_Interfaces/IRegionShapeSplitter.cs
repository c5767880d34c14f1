/*
 * COM interface for splitting a source IShape along split lines, each given by a start and an end
 * point, and for naming the resulting pieces. Its members fall into three groups: input set-up
 * (source shape, split lines and shape identification), a parameterless Execute, and result
 * readers. The result readers return a split tree, a shape tree, or a flat indexed list of shapes.
 */
using System.Runtime.InteropServices;


namespace RT_PolyShapeUtils_Interfaces
{
    [ComVisible(true)]
    [Guid("60D7B1DA-DAA2-40D2-948D-105F004723E3")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRegionShapeSplitter
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IShape CreateEmptyShape();
        [return: MarshalAs(UnmanagedType.Interface)]
        IShape GetSourceShape();
        void SetSourceShape([MarshalAs(UnmanagedType.Interface)] IShape argSourceShape);

        void ClearSplitLines();
        void AddSplitLine(TPoint2D argStartPoint, TPoint2D argEndPoint);
        int GetSplitLineCount();

        void ClearShapeIdentification();
        /// <summary>
        /// Names are passed in as BSTRs and the bools as one-byte values, and the implementation on
        /// the other side of the COM boundary has to use the same layout.
        /// </summary>
        void IdentifyShape(TPoint2D argPointInShape, [In][MarshalAs(UnmanagedType.BStr)] string argShapeName, [MarshalAs(UnmanagedType.I1)] bool argIsRootShape);
        void IdentifyLeftShapeFromSplitline(int argSplitLineIndex, [In][MarshalAs(UnmanagedType.BStr)] string argShapeName, [MarshalAs(UnmanagedType.I1)] bool argIsRootShape);
        void IdentifyRightShapeFromSplitline(int argSplitLineIndex, [In][MarshalAs(UnmanagedType.BStr)] string argShapeName, [MarshalAs(UnmanagedType.I1)] bool argIsRootShape);

        void Execute();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISplitNode GetResultSplitRootNode();
        [return: MarshalAs(UnmanagedType.Interface)]
        IShapeNode GetResultShapeRootNode();

        int GetResultFlatListShapeCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IShape GetResultFlatListShape(int argShapeIndex);
    }
}
