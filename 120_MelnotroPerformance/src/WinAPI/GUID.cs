/*
 * Mirrors the native 16-byte GUID layout; Data4 must hold exactly eight bytes to marshal inline.
 */
namespace Melnotro.Performance.WinAPI;

/// <summary>
/// Native GUID layout (IMAGEHLP_MODULE64.PdbSig70).
/// </summary>
public struct GUID
{
    public uint Data1;

    public ushort Data2;

    public ushort Data3;

    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 8)]
    public byte[] Data4;
}
