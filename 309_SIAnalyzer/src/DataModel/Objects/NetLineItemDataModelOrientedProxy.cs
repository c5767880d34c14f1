/*
 * Wraps another net line item so it can carry an orientation flag. Every member except IsReversed
 * passes straight through to the wrapped item.
 */
namespace SIAnalyzer.DataModel.Objects;

using System;
using Contracts.DataModel.Enums;
using Contracts.DataModel.Interfaces.Objects;

internal class NetLineItemDataModelOrientedProxy(INetLineItemDataModel netLineItemDataModel, bool isReversed) : INetLineItemDataModel
{
    public INetLineItemDataModel NetLineItemDataModel { get; } = netLineItemDataModel;
    /// <summary>
    /// Only records the orientation. X, Y, X1 and Y1 are forwarded unchanged and are not swapped
    /// here.
    /// </summary>
    public bool IsReversed { get; } = isReversed;

    public string Name => NetLineItemDataModel.Name;
    public string Id => NetLineItemDataModel.Id;
    public int X1 => NetLineItemDataModel.X1;
    public int Y1 => NetLineItemDataModel.Y1;
    public int Width => NetLineItemDataModel.Width;
    public int X => NetLineItemDataModel.X;
    public int Y => NetLineItemDataModel.Y;
    public string Description => NetLineItemDataModel.Description;
    public ILayerDataModel Layer => NetLineItemDataModel.Layer;
    public NetItemType ItemType => NetLineItemDataModel.ItemType;
    public string NetId => NetLineItemDataModel.NetId;
    public int Index => NetLineItemDataModel.Index;

    public ValueType GetItemId() => NetLineItemDataModel.GetItemId();
}
