/*
 * Declares the COM contract through which managed code asks the native model cache for 3D model
 * objects. The Create calls return IPCB_Model from one of several inputs: a type code, a polygon
 * extruded between two Z values, a cylinder, a sphere or three vault identifiers. The ImportModel
 * calls take an IPCB_RealModel plus a stream, file name, search path list or vault IDs, and return
 * an IPCB_RealModel. Add_IDsToChecksum takes the same Guid and uint checksum pair that
 * CreateModelByModelType takes, and Reset_IDsToChecksum and IsStale sit beside it. The interface
 * is IUnknown-based, so each method is a vtable slot in declaration order.
 */
namespace RT_PCB
{
    /// <summary>
    /// InterfaceIsIUnknown puts the declared methods straight after QueryInterface, AddRef and
    /// Release, with no IDispatch slots. The Guid is the IID used in QueryInterface, so changing it
    /// or reordering members breaks calls into the native object.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("F7FD7199-7A2A-4E76-B4D3-292929A2DB4D")]
    public interface IPCB_ModelCache
    {
        /// <summary>
        /// The Guid travels by value as a 16-byte struct marked [In]. The return is marshalled as a
        /// COM interface pointer, so a null pointer arrives as a null reference.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IPCB_Model CreateModelByModelType([System.Runtime.InteropServices.In] System.Guid argId, uint argCheckSum, RT_PCB.T3DModelType argModelType, double argRotX, double argRotY, double argRotZ, int argDz);
        /// <summary>
        /// argPolyArea is a 64-bit long while the two Z bounds are 32-bit ints. TCoordPoint is
        /// passed by value and marked [In].
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IPCB_Model CreateExtrudedModel([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_GeometricPolygon argPolygon, [System.Runtime.InteropServices.In] long argPolyArea, [System.Runtime.InteropServices.In] RT_PCB.TCoordPoint argRefPt, int argMinZ, int argMaxZ, [System.Runtime.InteropServices.In] uint argColor);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IPCB_Model CreateCylinderModel([System.Runtime.InteropServices.In] int argRadius, [System.Runtime.InteropServices.In] int argHeight, [System.Runtime.InteropServices.In] uint argColor);
        /// <summary>
        /// All three identifiers cross as BSTRs marked [In], so nothing the callee does to them
        /// flows back to the managed strings.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IPCB_Model CreateModelByVault([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argVaultGUID, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argItemGUID, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argRevisionGUID);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IPCB_Model CreateSphereModel([System.Runtime.InteropServices.In] int argRadius, [System.Runtime.InteropServices.In] uint argColor);
        /// <summary>
        /// Takes only the model type, unlike CreateModelByModelType, which also needs an ID, a
        /// checksum, three doubles and an int.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IPCB_Model FactoryCreateModelByModelType([System.Runtime.InteropServices.In] RT_PCB.T3DModelType argModelType);
        /// <summary>
        /// Returns IPCB_RealModel rather than IPCB_Model, which is the same type the ImportModel
        /// calls take and return.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IPCB_RealModel CreateRealModelFromParameters([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// argRealModel has the same type as the result. The stream is a standard COM IStream
        /// passed as an interface pointer.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IPCB_RealModel ImportModel([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_RealModel argRealModel, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] System.Runtime.InteropServices.ComTypes.IStream argStream_NotCompressed);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IPCB_RealModel ImportModel_FromFile([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_RealModel argRealModel, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argFileName);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IPCB_RealModel ImportModel_FromFiles([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_RealModel argRealModel, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_WideStrings argSearchPath);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IPCB_RealModel ImportModel_FromVault([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_RealModel argRealModel, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argVaultGUID, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argRevisionGUID);
        /// <summary>
        /// Returns void, so the caller gets no signal whether the ID was already recorded.
        /// </summary>
        void Add_IDsToChecksum([System.Runtime.InteropServices.In] System.Guid argID, uint argCheckSum);
        /// <summary>
        /// UnmanagedType.I1 reads the result as one byte. The default four-byte Win32 BOOL would
        /// not match a one-byte native return.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsStale([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_RealModel argRealModel);
        /// <summary>
        /// Takes no arguments and returns nothing. Being last, it holds the final slot.
        /// </summary>
        void Reset_IDsToChecksum();
    }
}
