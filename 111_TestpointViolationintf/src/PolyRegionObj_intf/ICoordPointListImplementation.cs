/*
 * Declares the COM contract for a mutable list of coordinate points. It covers wrapper handles and
 * disposal, a count with indexed access, clearing, adding and deleting, duplication and copying
 * into another list, and export to and import from a parameter list. It also covers mirroring,
 * moving and rotating, and filling a coordinate collection for a layer. Binding is through
 * IUnknown vtable slots, so member order is part of the contract with native callers.
 */
using Melnotro.Pcb.DataModel.Net.Common;
using System.Runtime.InteropServices;

namespace PolyRegionObj_intf
{
    [ComVisible(true)]
    [Guid("84eac007-8a10-5431-b788-9f6d15a01326")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICoordPointListImplementation : BaseImplementation_intf.IBaseImplementation
    {
        nint GetOrCreateNativeWrapper();
        void SetNativeWrapper(nint argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        void SetManagedWrapper([In] [MarshalAs(UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// The destroy flag is marshaled as a single byte.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        void InitAfterCreation();
        int GetProperty_Count();
        RT_PCB.TCoordPointWrapper GetProperty_Items(int argIndex);
        void SetProperty_Items(int argIndex, [In] RT_PCB.TCoordPointWrapper argValue);
        void Clear();
        void Add([In] RT_PCB.TCoordPointWrapper argPoint);
        void Delete(int argIndex);
        /// <summary>
        /// The duplicate comes back as a new interface pointer of this same list type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ICoordPointListImplementation Replicate();
        /// <summary>
        /// The destination is an existing list passed in as an interface pointer, so it has to be
        /// created before the call.
        /// </summary>
        void CopyTo([In] [MarshalAs(UnmanagedType.Interface)] ICoordPointListImplementation argDestination);
        void Export_ToParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// The axis and the offsets below are integer coordinates, while the rotation angle is a
        /// double.
        /// </summary>
        void Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        void MoveByXY(int argX, int argY);
        void RotateAroundXY(int argX, int argY, double argRotationAngle);
        /// <summary>
        /// The success result is marshaled as a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollection([In] [MarshalAs(UnmanagedType.Interface)] Coordinates_intf.ICoordinatesImplementation argCoordinates, RT_PCB.TV7_LayerWrapper argLayer);
    }
}
