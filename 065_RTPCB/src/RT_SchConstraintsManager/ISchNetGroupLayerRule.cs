/*
 * Exposes a layer rule to COM callers through a fixed-GUID, IUnknown-based interface: two unsigned
 * numbers and two strings marshalled as BSTRs.
 */
using System.Runtime.InteropServices;

namespace RT_SchConstraintsManager;

[ComVisible(true)]
[Guid("C1D3D8B5-34B4-4556-9EBE-EE71432DCF36")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ISchNetGroupLayerRule
{
    uint GetLayerType();
    uint GetLayerId();
    
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetAttributeString();
    
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetToScope();
}
