using System;

namespace SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

/// <summary>
/// A track or arc of a net: its other end and width, and the id that finds it on the board.
/// </summary>
public interface INetLineItemDataModel : INetItemDataModel
{
    int X1 { get; }

    int Y1 { get; }

    int Width { get; }

    ValueType GetItemId();
}

/// <summary>
/// A pad of a net: whether the net starts from it, and the id that finds it on the board.
/// </summary>
public interface INetPadItemDataModel : INetItemDataModel
{
    bool IsStartingPad { get; }

    ValueType GetItemId();
}
