/*
 * Immutable bundle of room details together with the component prefix, index and full component
 * text, all set once in the constructor and read through getters.
 */
using System.Diagnostics.CodeAnalysis; 

namespace Melnotro.Sch.SignalCreator.Model;

[SuppressMessage("naming", "CA1720:Identifier contains type name", Justification = "Type is required here")]
public readonly struct ChannelDesignatorKeywords
{
    public RoomDetails RoomDetails { get; }

    public string ComponentPrefix { get; }

    public string ComponentIndex { get; }

    public string Component { get; }

    public ChannelDesignatorKeywords(RoomDetails roomDetails, string componentPrefix,
                                     string componentIndex, string component)
    {
        RoomDetails = roomDetails;
        ComponentPrefix = componentPrefix;
        ComponentIndex = componentIndex;
        Component = component;
    }
}
