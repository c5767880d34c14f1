/*
 * A memory-read request: source address, buffer pointer, byte count and a pointer that receives
 * the bytes read.
 */
namespace Melnotro.Performance.WinAPI;

public struct IMAGEHLP_CBA_READ_MEMORY
{
    public ulong Addr;

    public nint Buf;

    public uint Bytes;

    public nint BytesReadPtr;
}
