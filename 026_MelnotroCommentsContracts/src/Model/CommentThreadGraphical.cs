/*
 * Graphical comment threads carry a placed area rectangle, a text rectangle and an ordered list of
 * drawn markup items, which DrawingItem and PolylineDrawingItem model. Each class extends CopyFrom
 * in the same way: it runs the base copy first and then copies its own fields only when the source
 * has the same type. Copying between different types therefore keeps just the shared part.
 */
using System;
using System.Collections.Generic;
using RT_Workspace;
using Rt_Comments.Interfaces;

namespace Melnotro.Comments.Contracts.Model;

public class CommentThreadGraphical : CommentThread
{
    private readonly List<DrawingItem> drawingItems = [];

    /// <summary>
    /// Starts with a fresh random AnnotationID, the "#" placeholder as Number and local-time
    /// timestamps. Assigning Kind here already creates a viewer binding through the base setter.
    /// </summary>
    public static CommentThreadGraphical CreateNew(bool isNativeAnnotationAPI) => new()
    {
        Id = StrictIDFactory.ToStrictID<AnnotationID>(System.Guid.NewGuid()),
        Kind = TCommentThreadKind.ctkUnknown,
        IsNew = true,
        Number = ThreadNumberPlaceholder,
        IsResolved = false,
        CreatedAt = DateTime.Now,
        ModifiedAt = DateTime.Now,
        IsNativeAnnotationAPI = isNativeAnnotationAPI
    };

    public string ObjectUniqueId { get; set; }

    public int AreaLeft { get; set; }
    public int AreaTop { get; set; }
    public int AreaRight { get; set; }
    public int AreaBottom { get; set; }

    public int TextLeft { get; set; }
    public int TextTop { get; set; }
    public int TextRight { get; set; }
    public int TextBottom { get; set; }

    public IReadOnlyList<DrawingItem> DrawingItems => drawingItems;

    public void AddDrawingItem(DrawingItem item) => drawingItems.Add(item);
    /// <summary>
    /// List.RemoveAt throws ArgumentOutOfRangeException for an index outside the list.
    /// </summary>
    public void RemoveDrawingItem(int index) => drawingItems.RemoveAt(index);
    public void RemoveDrawingItems() => drawingItems.Clear();

    public override bool CopyFrom(BaseCommentObject source)
    {
        if (!base.CopyFrom(source))
            return false;

        if (source is CommentThreadGraphical thread)
        {
            ObjectUniqueId = thread.ObjectUniqueId;

            AreaLeft = thread.AreaLeft;
            AreaTop = thread.AreaTop;
            AreaRight = thread.AreaRight;
            AreaBottom = thread.AreaBottom;

            TextLeft = thread.TextLeft;
            TextTop = thread.TextTop;
            TextRight = thread.TextRight;
            TextBottom = thread.TextBottom;

            drawingItems.Clear();
            // The source's item objects are added as they are, so both threads share the same
            // DrawingItem instances.
            drawingItems.AddRange(thread.drawingItems);
        }
        return true;
    }

    /// <summary>
    /// Images (files), the drawn markup and the design screenshot.
    /// </summary>
    public override bool Supports(AttachmentType attachmentType) => attachmentType is AttachmentType.File or AttachmentType.Drawing or AttachmentType.Screenshot;
}

public class DrawingItem : BaseCommentObject
{
    public DrawingItem(TDrawingItemType itemType)
    {
        ItemType = itemType;
    }

    public TDrawingItemType ItemType { get; set; }
    public System.Drawing.Color Color { get; set; }
    public TDrawingLineSize LineSize { get; set; }
    public int AreaTop { get; set; }
    public int AreaLeft { get; set; }
    public int AreaBottom { get; set; }
    public int AreaRight { get; set; }
    /// <summary>
    /// All four edges at zero means no area. Any non-zero edge counts as defined, even when it
    /// gives an empty rectangle.
    /// </summary>
    public bool IsAreaDefined => AreaTop != 0 || AreaLeft != 0 || AreaBottom != 0 || AreaRight != 0;

    public override bool CopyFrom(BaseCommentObject source)
    {
        if (!base.CopyFrom(source))
            return false;

        if (source is DrawingItem item)
        {
            ItemType = item.ItemType;
            Color = item.Color;
            LineSize = item.LineSize;
            AreaTop = item.AreaTop;
            AreaLeft = item.AreaLeft;
            AreaBottom = item.AreaBottom;
            AreaRight = item.AreaRight;
        }
        return true;
    }

    public override BaseCommentObject? Clone()
    {
        // The copy is always a DrawingItem built with this item's type, whatever the runtime class
        // of this.
        var newItem = new DrawingItem(ItemType);
        newItem.CopyFrom(this);
        return newItem;
    }
}

public class PolylineDrawingItem : DrawingItem
{
    private readonly List<System.Drawing.Point> vertices = new();

    public PolylineDrawingItem()
        : base(TDrawingItemType.ditPolyline) { }

    /// <summary>
    /// Vertices are copied into the internal list. Point is a value type, so later changes to the
    /// source collection do not reach this item.
    /// </summary>
    public PolylineDrawingItem(IEnumerable<System.Drawing.Point> vertices)
        : this() => this.vertices.AddRange(vertices);

    public IReadOnlyList<System.Drawing.Point> Vertices => vertices;
    public void AddVertex(System.Drawing.Point point) => vertices.Add(point);

    public override bool CopyFrom(BaseCommentObject source)
    {
        if (!base.CopyFrom(source))
            return false;

        if (source is PolylineDrawingItem polylineItem)
        {
            vertices.Clear();
            // Vertices are copied only from another polyline; copying from a plain DrawingItem
            // leaves the current vertices untouched.
            vertices.AddRange(polylineItem.vertices);
        }
        return true;
    }
}
