/*
 * A callback event record: a severity, a code, and pointers to a description and an object.
 */
namespace Melnotro.Performance.WinAPI;

public struct IMAGEHLP_CBA_EVENT
{
    public uint Severity;

    public uint Code;

    public nint Desc;

    public nint Object;
}
