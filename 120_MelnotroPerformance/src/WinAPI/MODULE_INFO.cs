namespace Melnotro.Performance.WinAPI;

/// <summary>
/// Filled by GetModuleInformation. Field order must not change.
/// </summary>
public struct MODULE_INFO
{
    public nint lpBaseOfDll;

    public uint SizeOfImage;

    public nint EntryPoint;
}
