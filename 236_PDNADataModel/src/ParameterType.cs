/*
 * Defines enumerations for parameter categories, parameter value types and terminal kinds. Only
 * the terminal kinds carry explicit numbers and Description labels.
 */
using System.ComponentModel;

namespace PDNA.DataModel;

public enum ParameterCategory
{
    SimulationInput,
    SimulationLimit,
}

public enum ParameterType
{
    Voltage,
    Resistance,
    Current,
    Power,
    Percentage,
}

/// <summary>
/// The explicit values fix each terminal kind's number, so reordering the members keeps their
/// numbers unchanged.
/// </summary>
public enum TerminalKind
{
    [Description("Power")]
    Power = 0,

    [Description("Ground")]
    Ground = 1,

    [Description("IN")]
    In = 2,

    [Description("OUT")]
    Out = 3,

    [Description("Ref")]
    Ref = 4,

    [Description("IN+")]
    InPlus = 5,

    [Description("IN-")]
    InMinus = 6,

    [Description("OUT+")]
    OutPlus = 7,

    [Description("OUT-")]
    OutMinus = 8,

    [Description("S+")]
    SensePlus = 9,

    [Description("S-")]
    SenseMinus = 10,
}
