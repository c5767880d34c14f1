namespace Melnotro.Performance.WinAPI;

/// <summary>
/// Filled by GetNativeSystemInfo. Field order must not change.
/// </summary>
public struct SYSTEM_INFO
{
    public ushort ProcessorArchitecture;

    public ushort Reserved;

    public uint PageSize;

    public nint MinimumApplicationAddress;

    public nint MaximumApplicationAddress;

    public nint ActiveProcessorMask;

    public uint NumberOfProcessors;

    public uint ProcessorType;

    public uint AllocationGranularity;

    public ushort ProcessorLevel;

    public ushort ProcessorRevision;
}
