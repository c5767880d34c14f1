namespace Melnotro.Performance.WinAPI;

/// <summary>
/// Machine type passed to StackWalk64.
/// </summary>
public enum MachineType : uint
{
    IMAGE_FILE_MACHINE_AMD64 = 0x8664
}
