/*
 * Holds seven strings as an immutable value: a room name plus channel, sheet and document values,
 * all set once by the constructor.
 */
namespace Melnotro.Sch.SignalCreator.Model;

public readonly struct RoomDetails
{
    public string RoomName { get; }
    public string ChannelPrefix { get; }
    public string ChannelIndex { get; }
    public string ChannelAlpha { get; }
    public string SheetDesignator { get; }
    public string SheetNumber { get; }
    public string DocumentNumber { get; }

    /// <summary>
    /// Arguments are stored as given, with no null or empty checks, so each property returns
    /// exactly what was passed in.
    /// </summary>
    public RoomDetails(string roomName, string channelPrefix, string channelIndex, string channelAlpha, string sheetDesignator, string sheetNumber, string documentNumber)
    {
        RoomName = roomName;

        ChannelPrefix = channelPrefix;
        ChannelIndex = channelIndex;
        ChannelAlpha = channelAlpha;
        SheetDesignator = sheetDesignator;
        SheetNumber = sheetNumber;
        DocumentNumber = documentNumber;
    }
}
