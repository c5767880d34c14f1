/*
 * Extends the thread adapter for graphical threads by exposing the area and text rectangles and a
 * list of drawing items. Drawing items are wrapped lazily into a list of adapters that add and
 * remove operations keep in step with the model's own list. The list is indexed alike on both
 * sides. New items come from CreateDrawingItem and are attached with AddDrawingItem.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.Contracts.Services;
using Rt_Comments.Interfaces;

namespace Melnotro.Comments.ServerModule.Adapters;

internal class CommentThreadGraphicalAdapter :
    CommentThreadAdapter<CommentThreadGraphical>,
    ICommentThreadGraphical
{
    /// <summary>
    /// Lazily built adapter list; null until DrawingItems is first read.
    /// </summary>
    private List<IDrawingItem> drawingItems;

    public CommentThreadGraphicalAdapter(CommentThreadGraphical adaptedObject,
        Contracts.IProjectInfo projectInfo,
        IUserManagerService userManagerService) : base(adaptedObject, projectInfo, userManagerService)
    {
    }


    /// <summary>
    /// Only polyline items are wrapped; any other drawing item type throws NotImplementedException
    /// naming that type.
    /// </summary>
    private static IDrawingItem CreateDrawingItemAdapter(DrawingItem drawingItem)
    {
        if (drawingItem is PolylineDrawingItem polylineDrawingItem)
        {
            return new PolylineDrawingItemAdapter(polylineDrawingItem);
        }

        throw new NotImplementedException(drawingItem.GetType().ToString());
    }

    /// <summary>
    /// The model is cloned and wrapped in a new adapter that shares the same services. The drawing
    /// item cache is not carried over and is rebuilt from the clone on first use.
    /// </summary>
    public override ICommentThread Clone()
    {
        return new CommentThreadGraphicalAdapter((CommentThreadGraphical)AdaptedObject.Clone(), ProjectInfo,
            UserManagerService);
    }

    #region ICommentThreadGraphical

    public string GetObjectUniqueId()
    {
        return AdaptedObject.ObjectUniqueId;
    }

    public void SetObjectUniqueId(string value)
    {
        AdaptedObject.ObjectUniqueId = value;
    }

    public int GetAreaLeft()
    {
        return AdaptedObject.AreaLeft;
    }

    public void SetAreaLeft(int value)
    {
        AdaptedObject.AreaLeft = value;
    }

    public int GetAreaTop()
    {
        return AdaptedObject.AreaTop;
    }

    public void SetAreaTop(int value)
    {
        AdaptedObject.AreaTop = value;
    }

    public int GetAreaRight()
    {
        return AdaptedObject.AreaRight;
    }

    public void SetAreaRight(int value)
    {
        AdaptedObject.AreaRight = value;
    }

    public int GetAreaBottom()
    {
        return AdaptedObject.AreaBottom;
    }

    public void SetAreaBottom(int value)
    {
        AdaptedObject.AreaBottom = value;
    }

    public int GetTextLeft()
    {
        return AdaptedObject.TextLeft;
    }

    public void SetTextLeft(int value)
    {
        AdaptedObject.TextLeft = value;
    }

    public int GetTextTop()
    {
        return AdaptedObject.TextTop;
    }

    public void SetTextTop(int value)
    {
        AdaptedObject.TextTop = value;
    }

    public int GetTextRight()
    {
        return AdaptedObject.TextRight;
    }

    public void SetTextRight(int value)
    {
        AdaptedObject.TextRight = value;
    }

    public int GetTextBottom()
    {
        return AdaptedObject.TextBottom;
    }

    public void SetTextBottom(int value)
    {
        AdaptedObject.TextBottom = value;
    }

    /// <summary>
    /// Built once from the model's items, then changed only by the add and remove methods below, so
    /// indexes on both sides match.
    /// </summary>
    private List<IDrawingItem> DrawingItems => drawingItems ??=
        AdaptedObject.DrawingItems.Select(i => CreateDrawingItemAdapter(i)).ToList();

    public int GetDrawingItemCount()
    {
        return DrawingItems.Count;
    }

    public IDrawingItem GetDrawingItem(int index)
    {
        return DrawingItems[index];
    }

    public void AddDrawingItem(IDrawingItem item)
    {
        // The cast throws if the item does not unwrap to a DrawingItem (CreateDrawingItem's items do).
        var adaptedItem = (DrawingItem)GetAdaptedObject(item);
        // Forces the cache to be built before the model changes; built afterwards, it would
        // already hold the new item and the Add below would list it twice.
        _ = DrawingItems;
        AdaptedObject.AddDrawingItem(adaptedItem);
        DrawingItems.Add(item);
    }

    public void RemoveDrawingItem(int index)
    {
        // Builds the cache first so that both lists drop the same index; otherwise the cache would
        // be built from the shortened model list and lose a second item.
        _ = DrawingItems;
        AdaptedObject.RemoveDrawingItem(index);
        DrawingItems.RemoveAt(index);
    }

    /// <summary>
    /// If the cache is unbuilt, reading it after the model is cleared builds it empty, so Clear
    /// still leaves both sides empty.
    /// </summary>
    public void RemoveDrawingItems()
    {
        AdaptedObject.RemoveDrawingItems();
        DrawingItems.Clear();
    }

    /// <summary>
    /// Returns a new detached polyline item that is not yet part of the thread; any other type
    /// throws NotImplementedException.
    /// </summary>
    public IDrawingItem CreateDrawingItem(TDrawingItemType itemType)
    {
        if (itemType == TDrawingItemType.ditPolyline)
        {
            return new PolylineDrawingItemAdapter(new PolylineDrawingItem());
        }

        throw new NotImplementedException(itemType.ToString());
    }

    #endregion
}
