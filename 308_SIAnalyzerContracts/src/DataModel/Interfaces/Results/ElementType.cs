namespace SIAnalyzer.Contracts.DataModel.Interfaces.Results;

/// <summary>
/// The kind of a solver element: the section kinds of a result (the second net of a pair with
/// "2") and the element kinds a section key names. The sections' other names for their kinds (the pin,
/// line and coupled line sections give Pin, MicrostripLine, CoupledLine ...) are the same kinds, which
/// the result's lookups read under the section names.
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
    CoupledLine = CoupledLineSection,
    MicrostripLine = LineSection,
    NegativeMicrostripLine = LineSection2,
    Plane = Line + 1,
    Pin = PinSection,
    NegativePin = PinSection2,
    SMT = Line + 2,
    TH,
    VIA,
    ViaDiscreteLine,
}
