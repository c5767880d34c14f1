using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface IHarnessDocument: a compiled harness document with the harness objects it
    /// holds (shields, twists, cables, splices and inline splices, connection points, layout
    /// coverings and labels, no-connects), each kind read by index up to its count, and the redraw of
    /// the text that refers to them.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IHarnessDocument : IDocument
    {
        int DM_ShieldCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IShield DM_Shields(int argIndex);
        int DM_TwistCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ITwist DM_Twists(int argIndex);
        int DM_CableCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ICable DM_Cables(int argIndex);
        int DM_SpliceCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISplice DM_Splices(int argIndex);
        int DM_InlineSpliceCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IInlineSplice DM_InlineSplices(int argIndex);
        int DM_ConnectionPointCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IConnectionPoint DM_ConnectionPoints(int argIndex);
        int DM_LayoutCoveringCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayoutCovering DM_LayoutCoverings(int argIndex);
        int DM_LayoutLabelCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayoutLabel DM_LayoutLabels(int argIndex);
        int DM_NoConnectCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        INoConnect DM_NoConnects(int argIndex);
        void DM_GraphicallyInvalidateReferenceItems();
    }
}
