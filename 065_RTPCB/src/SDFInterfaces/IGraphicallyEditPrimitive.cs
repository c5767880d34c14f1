using System.Runtime.InteropServices;
using BasicTypes;


namespace SDFInterfaces
{
    /// <summary>
    /// COM contract for mouse editing of chart primitives; each call takes the primitive to act on,
    /// so one implementation can serve many primitives. Its IUnknown layout makes member order the
    /// vtable order, so members must not be reordered, inserted or removed without changing the
    /// unmanaged side too.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("F545C3C9-E5C6-4D17-9813-22C3A3CF3E7E")]
    public interface IGraphicallyEditPrimitive
    {
        /// <summary>
        /// Determines appropriate popup menu to display based on the specified primitive state.
        /// </summary>
        TPopupMenuType
        GetProperty_PopUpMenuType([MarshalAs(UnmanagedType.Interface)] IPrimitive argPrimitive);
        /// <summary>
        /// Returns hit test status of specified primitive.
        /// </summary>
        THitTestResult
        GetState_HitTest([MarshalAs(UnmanagedType.Interface)] IPrimitive argPrimitive,
                         int argX,
                         int argY);
        /// <summary>
        /// Returns primitive that was hit
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitive
        GetState_HitPrimitive([MarshalAs(UnmanagedType.Interface)] IPrimitive argPrimitive,
                             int argX,
                             int argY,
                             TViewablePrimitiveSetReference.Data argPrimSet,
                             [MarshalAs(UnmanagedType.Interface)] ISDFGraphicalView argGraphicalView);
        /// <summary>
        /// Returns the hint that should be displayed when hovering over the given primitive.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string
        GetState_Hint([MarshalAs(UnmanagedType.Interface)] IPrimitive argPrimitive,
                      [MarshalAs(UnmanagedType.Interface)] ISDFGraphicalView argGraphicalView);
        /// <summary>
        /// Sets given primitive to non-high state, and then displays primitive
        /// on graphical view showing changes.
        /// </summary>
        void
        SetAndShowNotHigh([MarshalAs(UnmanagedType.Interface)] IPrimitive argPrimitive,
                          [MarshalAs(UnmanagedType.Interface)] ISDFGraphicalView argGraphicalView);
        /// <summary>
        /// Sets given primitive to high state, and then displays primitive
        /// on graphical view showing changes.
        /// </summary>
        void
        SetAndShowHigh([MarshalAs(UnmanagedType.Interface)] IPrimitive argPrimitive,
                       [MarshalAs(UnmanagedType.Interface)] ISDFGraphicalView argGraphicalView);
        /// <summary>
        /// Opens property editing for the given primitive in the context of the given graphical
        /// view.
        /// </summary>
        void
        EditProperties([MarshalAs(UnmanagedType.Interface)] IPrimitive argPrimitive,
                       [MarshalAs(UnmanagedType.Interface)] ISDFGraphicalView argGraphicalView);
        /// <summary>
        /// Handle what is suppose to happen when the left button is pressed.
        /// </summary>
        void
        HandleLeftClick([MarshalAs(UnmanagedType.Interface)] IPrimitive argPrimitive,
                        [MarshalAs(UnmanagedType.Interface)] ISDFGraphicalView argGraphicalView);
        /// <summary>
        /// Handles what happens when the mouse moves over the given primitive.
        /// </summary>
        void
        HandleMouseEnter([MarshalAs(UnmanagedType.Interface)] IPrimitive argPrimitive,
                        [MarshalAs(UnmanagedType.Interface)] ISDFGraphicalView argGraphicalView);
        /// <summary>
        /// Handles what happens when the mouse is over the given primitive.
        /// </summary>
        void
        HandleMouseOver([MarshalAs(UnmanagedType.Interface)] IPrimitive argPrimitive,
                        int argX,
                        int argY,
                        [MarshalAs(UnmanagedType.Interface)] ISDFGraphicalView argGraphicalView);
        /// <summary>
        /// Handles what happens when the mouse moves off from the given primitive.
        /// </summary>
        void
        HandleMouseLeave([MarshalAs(UnmanagedType.Interface)] IPrimitive argPrimitive,
                        [MarshalAs(UnmanagedType.Interface)] ISDFGraphicalView argGraphicalView);
        /// <summary>
        /// Handles what happens when the given primitive is dragged
        /// </summary>
        void
        DragPrimitive([MarshalAs(UnmanagedType.Interface)] IPrimitive argPrimitive,
                        int argX,
                        int argY,
                        [MarshalAs(UnmanagedType.Interface)] ISDFGraphicalView argGraphicalView);
        /// <summary>
        /// Handles what happens when the given primitive is zoomed
        /// </summary>
        void
        ZoomPrimitive([MarshalAs(UnmanagedType.Interface)] IPrimitive argPrimitive,
                        int argX,
                        int argY,
                        [MarshalAs(UnmanagedType.Interface)] ISDFGraphicalView argGraphicalView);
        /// <summary>
        /// Handles what happens when the given primitive is moved
        /// </summary>
        void
        MovePrimitive([MarshalAs(UnmanagedType.Interface)] IPrimitive argPrimitive,
                        int argX,
                        int argY,
                        [MarshalAs(UnmanagedType.Interface)] ISDFGraphicalView argGraphicalView);
        /// <summary>
        /// Handles what happens when the given primitive is modified
        /// </summary>
        void
        ModifyPrimitive([MarshalAs(UnmanagedType.Interface)] IPrimitive argPrimitive,
                        int argX,
                        int argY,
                        [MarshalAs(UnmanagedType.Interface)] ISDFGraphicalView argGraphicalView);

    }   // IGraphicallyEditPrimitive
}   // SDFInterfaces
