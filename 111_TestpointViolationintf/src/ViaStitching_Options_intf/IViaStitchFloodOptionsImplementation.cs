/*
 * Declares a COM interface, derived from IBaseImplementation, through which native and managed
 * code reach a via-stitch flood options object. Its members pair wrapper management and disposal
 * with getter/setter methods per setting, and add methods for defaults, options reader/writer
 * import and export, parameter-list transfer, and copying.
 */
using System;
using System.Runtime.InteropServices;

namespace ViaStitching_Options_intf
{
    /// <summary>
    /// Because the interface is IUnknown-based, native callers bind to its members by vtable slot
    /// in declaration order, so inserting, removing or reordering methods breaks existing native
    /// clients; the Guid is the identity they query for.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("e1ec3739-bdca-53ce-8efd-463ac75015fb")]
    public interface IViaStitchFloodOptionsImplementation : BaseImplementation_intf.IBaseImplementation
    {
        System.IntPtr GetOrCreateNativeWrapper();
        void        SetNativeWrapper(System.IntPtr argValue);
        /// <summary>
        /// The returned object is marshaled as a COM interface pointer rather than a variant.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object      GetOrCreateManagedWrapper();
        void        SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// The flag is marshaled as a single byte (I1) instead of the default four-byte Win32 BOOL,
        /// matching a one-byte boolean on the native side.
        /// </summary>
        void        DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        void        InitAfterCreation([In] [MarshalAs(UnmanagedType.Interface)] Boardobj_intf.IBoardImplementation argBoard);
        int         GetProperty_OffsetX();
        void        SetProperty_OffsetX(int argValue);
        int         GetProperty_OffsetY();
        void        SetProperty_OffsetY(int argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Boardobj_intf.IBoardImplementation GetProperty_Board();
        void                        SetProperty_Board([In] [MarshalAs(UnmanagedType.Interface)] Boardobj_intf.IBoardImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Netobj_intf.INetImplementation GetProperty_Net();
        void                        SetProperty_Net([In] [MarshalAs(UnmanagedType.Interface)] Netobj_intf.INetImplementation argValue);
        /// <summary>
        /// Net names cross the boundary as BSTR strings, allocated and freed by the COM task
        /// allocator.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string      GetProperty_NetName();
        void        SetProperty_NetName([In] [MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Viaobj_intf.IViaImplementation GetProperty_TemplateVia();
        void        SetProperty_TemplateVia([In] [MarshalAs(UnmanagedType.Interface)] Viaobj_intf.IViaImplementation argValue);
        int         GetProperty_Step();
        void        SetProperty_Step(int argValue);
        /// <summary>
        /// Stagger uses the same one-byte boolean marshaling as DoDispose.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool        GetProperty_Stagger();
        void        SetProperty_Stagger([MarshalAs(UnmanagedType.I1)] bool argValue);
        int         GetProperty_ViaPadClearance();
        void        SetProperty_ViaPadClearance(int argValue);
        int         GetProperty_Pullback();
        void        SetProperty_Pullback(int argValue);
        void        SetState_Default();
        void        Import_FromOptionsReader();
        void        Export_ToOptionsWriter();
        /// <summary>
        /// CopyTo and Replicate both work with objects of this same interface type.
        /// </summary>
        void        CopyTo([In] [MarshalAs(UnmanagedType.Interface)] IViaStitchFloodOptionsImplementation argOptions);
        [return: MarshalAs(UnmanagedType.Interface)]
        IViaStitchFloodOptionsImplementation Replicate();
        void        Import_FromParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void        Export_ToParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    }
}
