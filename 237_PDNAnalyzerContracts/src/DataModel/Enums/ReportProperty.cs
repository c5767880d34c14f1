using System;

namespace PDNAnalyzer.Contracts.DataModel.Enums;

/// <summary>
/// Each member is a distinct bit so sections can be combined with bitwise OR and tested with
/// HasFlag.
/// </summary>
[Flags]
public enum ReportProperty : ulong
{
    /// <summary>
    /// None is zero, so HasFlag(None) is true for every value and cannot serve as a section test.
    /// </summary>
    None = 0LU,
    PDNAnalyzerVersion = 1LU,
    DateTime = 2LU,
    ProjectName = 4LU,
    SimulationEngineName = 8LU,
    /// <summary>
    /// Values from here on are written in decimal; each is still the next power of two, e.g. 16 is
    /// bit 4.
    /// </summary>
    AnalyzerSettings = 16, // 0x0000000000000010
    CurrentDensityArtworkLayers = 32, // 0x0000000000000020
    VoltageDropArtworkLayers = 64, // 0x0000000000000040
    LayersInfo = 128, // 0x0000000000000080
    GraphImage = 256, // 0x0000000000000100
    NetworkDetailsImage = 512, // 0x0000000000000200
    NetworkPower = 1024, // 0x0000000000000400
    WorstMarginsInfo = 2048, // 0x0000000000000800
    Network = 4096, // 0x0000000000001000
    ListOfViolationsInfo = 8192, // 0x0000000000002000
    VoltageSourcePerformanceSummaryInfo = 16384, // 0x0000000000004000
    VoltageSourcePinVoltageCurrentDetailsInfo = 32768, // 0x0000000000008000
    LoadPerformanceSummaryInfo = 65536, // 0x0000000000010000
    LoadPinVoltageCurrentDetailsInfo = 131072, // 0x0000000000020000
    SeriesElementPerformanceSummaryInfo = 262144, // 0x0000000000040000
    SeriesElementPinVoltageCurrentDetails = 524288, // 0x0000000000080000
    FailedViaSummaryInfo = 1048576, // 0x0000000000100000
    ExcessiveNonViaCurrentDensityInfo = 2097152, // 0x0000000000200000
    ComponentDefinitionSummariesInfo = 4194304, // 0x0000000000400000
    /// <summary>
    /// Passed is the highest defined bit, bit 23; a new section must take 16777216 to stay
    /// distinct.
    /// </summary>
    Passed = 8388608, // 0x0000000000800000
    /// <summary>
    /// The worst margins given in percent (another version's section).
    /// </summary>
    WorstMarginsInfoPercent = 16777216, // 0x0000000001000000
    /// <summary>
    /// All sets all 64 bits, so it also covers sections added later without changing this value.
    /// </summary>
    All = 18446744073709551615, // 0xFFFFFFFFFFFFFFFF
}
