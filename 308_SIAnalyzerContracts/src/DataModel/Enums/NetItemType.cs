namespace SIAnalyzer.Contracts.DataModel.Enums;

/// <summary>
/// The kind of a net's item or of a transmission-line element made of items: a track, an arc, a via,
/// a pad, a run of lines, the transition between them.
/// </summary>
public enum NetItemType
{
    Track,
    Arc,
    Via,
    Pad,
    Line,
    ExtendedTransition
}
