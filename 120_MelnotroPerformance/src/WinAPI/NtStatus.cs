namespace Melnotro.Performance.WinAPI;

/// <summary>
/// NTSTATUS codes the memory reads and the function-table callbacks return.
/// </summary>
public enum NtStatus : uint
{
    Success = 0x00000000,
    STATUS_PARTIAL_COPY = 0x8000000D
}
