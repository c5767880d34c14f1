/*
 * Generic base that exposes a drawing item model through IDrawingItem. Each member passes its
 * value straight through to the wrapped item, except color. Color is converted between the model's
 * color value and a uint by the ToDelphiColor and FromDelphiColor helpers.
 */
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.Helpers;
using Rt_Comments.Interfaces;

namespace Melnotro.Comments.ServerModule.Adapters;

internal abstract class DrawingItemAdapter<T> : AdapterBase<T>,
    IDrawingItem
    where T : DrawingItem
{
    public DrawingItemAdapter(T adaptedObject) : base(adaptedObject)
    {
    }

    #region IDrawingItem

    public TDrawingItemType GetItemType()
    {
        return AdaptedObject.ItemType;
    }

    /// <summary>
    /// Converted with the ToDelphiColor helper; SetColor applies the reverse helper.
    /// </summary>
    public uint GetColor()
    {
        return AdaptedObject.Color.ToDelphiColor();
    }

    public TDrawingLineSize GetLineSize()
    {
        return AdaptedObject.LineSize;
    }

    public void SetItemType(TDrawingItemType value)
    {
        AdaptedObject.ItemType = value;
    }

    public void SetColor(uint value)
    {
        AdaptedObject.Color = value.FromDelphiColor();
    }

    public void SetLineSize(TDrawingLineSize value)
    {
        AdaptedObject.LineSize = value;
    }

    /// <summary>
    /// These are the item's own bounding rectangle, separate from the thread's area.
    /// PolylineDrawingItemAdapter updates them as vertices are added.
    /// </summary>
    public int GetAreaTop()
    {
        return AdaptedObject.AreaTop;
    }

    public int GetAreaLeft()
    {
        return AdaptedObject.AreaLeft;
    }

    public int GetAreaBottom()
    {
        return AdaptedObject.AreaBottom;
    }

    public int GetAreaRight()
    {
        return AdaptedObject.AreaRight;
    }

    public void SetAreaTop(int value)
    {
        AdaptedObject.AreaTop = value;
    }

    public void SetAreaLeft(int value)
    {
        AdaptedObject.AreaLeft = value;
    }

    public void SetAreaBottom(int value)
    {
        AdaptedObject.AreaBottom = value;
    }

    public void SetAreaRight(int value)
    {
        AdaptedObject.AreaRight = value;
    }

    #endregion
}
