/*
 * Declares a COM-visible, IUnknown-based interface for a primitive-iterator filter tied to an
 * embedded board. It holds on/off state for the drill table, layer stack table, dimensions, board
 * shape and per-layer enablement, plus an unsigned 32-bit state ID, and returns a boolean verdict
 * for a given primitive through PrimitiveFilter. CopyTo and AreSettingsEqual work between two
 * instances of the same interface, and like the calculation interface it pairs native and managed
 * wrappers.
 */
namespace EmbeddedBoardobj_intf
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("0edaba23-03e0-59ab-84e0-70203ee95147")]
    public interface ICustomPrimitiveIteratorFilterEmbeddedBoardImplementation : BaseImplementation_intf.IBaseImplementation
    { 
        /// <summary>
        /// The native wrapper handle is an nint, so it is 4 bytes wide in a 32-bit process and 8 in
        /// a 64-bit one.
        /// </summary>
        nint GetOrCreateNativeWrapper();
        void SetNativeWrapper(nint argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        void SetManagedWrapper([System.Runtime.InteropServices.In, 
                         System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// The destroy flag, like every boolean in this interface, is marshaled as a single byte
        /// (I1) rather than a four-byte BOOL.
        /// </summary>
        void DoDispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper);
        /// <summary>
        /// Unlike the calculation interface's InitAfterCreation, this one takes no board argument.
        /// </summary>
        void InitAfterCreation();
        void SetState_DrillTable([System.Runtime.InteropServices.In, 
                                          System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetState_LayerStackTable([System.Runtime.InteropServices.In, 
                                               System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetState_Dimensions([System.Runtime.InteropServices.In, 
                                          System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Layer enablement is queried and set per layer, keyed by a TV7_LayerWrapper passed by
        /// value.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_LayersEnabled(RT_PCB.TV7_LayerWrapper argLayer);
        void SetState_LayersEnabled(RT_PCB.TV7_LayerWrapper argLayer, [System.Runtime.InteropServices.In, 
                                                                                System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetState_BoardShape([System.Runtime.InteropServices.In, 
                                          System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_DrillTable();
        /// <summary>
        /// Drill table, layer stack table, dimensions and board shape each pair a getter with both
        /// a plain setter and a Direct setter of identical signature.
        /// </summary>
        void SetState_DrillTableDirect([System.Runtime.InteropServices.In, 
                                                System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_LayerStackTable();
        void SetState_LayerStackTableDirect([System.Runtime.InteropServices.In, 
                                                     System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_Dimensions();
        void SetState_DimensionsDirect([System.Runtime.InteropServices.In, 
                                                System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The whole layer map comes back as an ILayerToBooleanWrapperImplementation interface
        /// pointer.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        LayerHashWrapper_intf.ILayerToBooleanWrapperImplementation GetState_Layers();
        /// <summary>
        /// The state ID is an unsigned 32-bit value, marshaled as uint with no conversion.
        /// </summary>
        uint GetState_StateID();
        void SetState_StateID([System.Runtime.InteropServices.In] uint argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_BoardShape();
        void SetState_BoardShapeDirect([System.Runtime.InteropServices.In, 
                                                System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// NextStateID neither takes nor returns a value; the ID itself is read only through
        /// GetState_StateID.
        /// </summary>
        void NextStateID();
        /// <summary>
        /// The target is another instance of this same interface, passed in-only as an interface
        /// pointer.
        /// </summary>
        void CopyTo([System.Runtime.InteropServices.In, 
                             System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICustomPrimitiveIteratorFilterEmbeddedBoardImplementation argQ);
        void SetState_Default();
        /// <summary>
        /// The primitive is an in-only interface pointer, and the result is a one-byte boolean.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool PrimitiveFilter([System.Runtime.InteropServices.In, 
                                      System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        /// <summary>
        /// Compares settings with another filter of the same interface type and returns a one-byte
        /// boolean.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool AreSettingsEqual([System.Runtime.InteropServices.In, 
                                       System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICustomPrimitiveIteratorFilterEmbeddedBoardImplementation argIteratorFilter);
    }    

}
