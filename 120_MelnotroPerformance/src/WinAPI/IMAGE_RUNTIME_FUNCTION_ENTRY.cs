namespace Melnotro.Performance.WinAPI;

/// <summary>
/// One x64 function-table entry; addresses are relative to the image base.
/// </summary>
public struct IMAGE_RUNTIME_FUNCTION_ENTRY
{
    public uint BeginAddress;

    public uint EndAddress;

    public uint UnwindInfoAddress;
}
