namespace Melnotro.Performance.WinAPI;

/// <summary>
/// Options of the symbol handler (SymGetOptions / SymSetOptions).
/// </summary>
[Flags]
public enum SYM_OPTIONS : uint
{
    SYMOPT_DEBUG = 0x80000000
}
