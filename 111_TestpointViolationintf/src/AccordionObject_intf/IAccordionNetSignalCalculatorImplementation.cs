/*
 * Declares a COM-visible, IUnknown-based contract that pairs a native wrapper pointer with a
 * managed wrapper object and returns signal lengths as long and signal delays as double, taken
 * from settings, a tunable segment list or raw list pointers.
 */
namespace AccordionObject_intf;
using System.Runtime.InteropServices;

[Guid("f67d38fb-8ce7-55fa-a850-0acfcd6cb66d"), ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IAccordionNetSignalCalculatorImplementation : BaseImplementation_intf.IBaseImplementation{
     public nint GetOrCreateNativeWrapper();
     public void SetNativeWrapper(nint argValue);
     [return: MarshalAs(UnmanagedType.Interface)]
     public object? GetOrCreateManagedWrapper();
     public void SetManagedWrapper([In] [MarshalAs(UnmanagedType.Interface)] object? argValue);
     /// <summary>
     /// The flag is marshalled as a single byte (I1), not a four-byte BOOL.
     /// </summary>
     public void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
     public void InitAfterCreation([In] [MarshalAs(UnmanagedType.Interface)] Netobj_intf.INetImplementation argNet, [In] [MarshalAs(UnmanagedType.Interface)] PinPairs_intf.IPinPairImplementation argPinPair);
     /// <summary>
     /// argClasterList is passed as a raw native pointer without marshalling, like the list
     /// arguments below.
     /// </summary>
     public long GetSignalLength([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_AccordionMakerSettings? argSettings, [In] [MarshalAs(UnmanagedType.Interface)] AccordionTunableObject_intf.ITunableSegmentListImplementation argTunableList, [In] nint argClasterList);
     public long GetSignalLengthFromList([In] nint argList);
     public double GetSignalDelayFromList([In] nint argList);
}
