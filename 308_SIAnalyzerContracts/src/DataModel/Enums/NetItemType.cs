namespace SIAnalyzer.Contracts.DataModel.Enums;

/// <summary>
/// The kind of a net's item (a transmission-line element is of its first item's kind): a track, an
/// arc, a via, a pad, or the pad a net starts from.
/// </summary>
public enum NetItemType
{
    NetLineItem,
    Arc,
    NetViaItem,
    NetPadItem,
    NetStartingPadItem
}
