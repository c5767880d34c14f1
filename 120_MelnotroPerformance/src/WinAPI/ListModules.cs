namespace Melnotro.Performance.WinAPI;

/// <summary>
/// Filter of EnumProcessModulesEx.
/// </summary>
public enum ListModules : uint
{
    Default = 0x0,
    Modules32Bit = 0x01,
    Modules64Bit = 0x02,
    All = 0x03
}
