namespace Melnotro.Performance.WinAPI;

/// <summary>
/// Kind of symbols loaded for a module (IMAGEHLP_MODULE64.SymType).
/// </summary>
public enum SymType : uint
{
    SymNone = 0,
    SymCoff,
    SymCv,
    SymPdb,
    SymExport,
    SymDeferred,
    SymSym,
    SymDia,
    SymVirtual
}
