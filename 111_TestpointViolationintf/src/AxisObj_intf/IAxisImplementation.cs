/*
 * Declares the COM contract for an axis: its direction, name and origin, export to and import from
 * a parameter list under a string prefix, and an origin vector. Base members are redeclared with
 * new first so they keep the leading vtable slots, and member order is the binary layout.
 */
using System;
using RT_PCB;
using RT_ParameterList;
using BaseImplementation_intf;
using static Melnotro.Pcb.Common.RT_Geometry;
using System.Runtime.InteropServices;

namespace AxisObj_intf
{
  /// <summary>
  /// Axis object.
  /// </summary>
  [ComVisible(true)]
  [Guid("f5627409-ffee-5406-9943-186a56b5d4e8")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IAxisImplementation : IBaseImplementation
  {
    new IntPtr GetOrCreateNativeWrapper();

    new void SetNativeWrapper(IntPtr argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    new object GetOrCreateManagedWrapper();

    new void SetManagedWrapper([In] [MarshalAs(UnmanagedType.Interface)] object argValue);

    new void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

    TDoublePoint3D GetProperty_Direction();

    /// <summary>
    /// Name crosses the boundary as a BSTR in both the getter and the setter.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_Name();

    TCoordPoint3D GetProperty_Origin();

    void SetProperty_Direction([In] TDoublePoint3D argValue);

    void SetProperty_Name([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

    void SetProperty_Origin([In] TCoordPoint3D argValue);

    void Export_ToParameters([In] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters, [In] [MarshalAs(UnmanagedType.BStr)] string argPrefix);

    /// <summary>
    /// The import result is marshaled as a one-byte bool, matching DoDispose's flag.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool Import_FromParameters([In] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters, [In] [MarshalAs(UnmanagedType.BStr)] string argPrefix);

    TVector3D OriginVec();
  }
}
