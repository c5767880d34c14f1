using System;

namespace SIAnalyzer.Contracts.DataModel.Enums;

/// <summary>
/// The sections a report holds; each flag is stored under the name of its
/// <c>Consts.ReportSettings</c> key.
/// </summary>
[Flags]
public enum ReportSettingsFlags
{
    None = 0,
    LayerStackUp = 1,
    NetsResults = 1 << 1,
    Impedance = 1 << 2,
    Delay = 1 << 3,
    Crosstalk = 1 << 4,
    InsertionLosses = 1 << 5,
    InsertionLossesMagnitude = 1 << 6,
    InsertionLossesPhase = 1 << 7,
    ReturnLosses = 1 << 8,
    ReturnLossesMagnitude = 1 << 9,
    ReturnLossesPhase = 1 << 10,
    TimeDomainReflections = 1 << 11,
}
