namespace Melnotro.Performance;

/// <summary>
/// A module loaded in a process, as SystemUtils.GetModuleInfoByHandle reads it.
/// </summary>
public class LoadedModuleInfo
{
    public nint Handle { get; set; }

    public long BaseAddress { get; set; }

    public uint SizeOfImage { get; set; }

    public string FilePath { get; set; }
}
