/*
 * Declares a COM interface with one parameterless Refresh call, which callers reach by querying
 * its GUID.
 */
namespace RT_Workspace;

using Melnotro;
using System.Runtime.InteropServices;

using RT_Basic;
using RT_Board;
using VCLBridge;

[ComVisible(true)]
[InterfaceTypeAttribute (ComInterfaceType.InterfaceIsIUnknown)]
[GuidAttribute ("464E5AE6-4186-4197-914C-6FA359353FE3")]

public interface IRevisionSchemeDocument 
{
     void Refresh ();
};
