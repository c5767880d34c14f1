/*
 * Declares the COM contract for a graph vertex that holds one TNode and an integer Refs value,
 * along with the usual native and managed wrapper plumbing.
 */
using BaseImplementation_intf;
using ConnectivityGraphDefs;
using System.Runtime.InteropServices;

namespace ConnectivityGraph_intf;

[ComVisible(true)]
[Guid("7bff1d27-dcec-5552-9d31-faf94eeb9e4e")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IVertImplementation
:
    IBaseImplementation
{
    nint GetOrCreateNativeWrapper();
    
    void SetNativeWrapper(nint argValue);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();
    
    void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
    
    void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
    
    void InitAfterCreation([In] TNode argNode);

    TNode GetProperty_Node();
    
    void StProperty_Node([In] TNode argValue);
    
    int GetProperty_Refs();
    
    void StProperty_Refs([In] int argValue);
    
    /// <summary>
    /// The text returns as a BSTR, which the interop marshaller copies into a managed string and
    /// then frees.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string ToString();
}
