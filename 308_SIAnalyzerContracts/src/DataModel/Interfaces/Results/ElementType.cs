namespace SIAnalyzer.Contracts.DataModel.Interfaces.Results;

/// <summary>
/// The kind of a solver element: the section kinds of a result (the second net of a pair with
/// "2") and the element kinds a section key names.
/// </summary>
public enum ElementType
{
    LineSection,
    LineSection2,
    CoupledLineSection,
    PinSection,
    PinSection2,
    ViaSection,
    ViaSection2,
    Line,
    CoupledLine,
    MicrostripLine,
    NegativeMicrostripLine,
    Plane,
    Pin,
    NegativePin,
    SMT,
    TH,
    VIA,
    ViaDiscreteLine,
}
