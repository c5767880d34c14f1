/*
 * Wraps a single root QuadTreeNode covering a fixed rectangle and forwards insertion, counting,
 * area queries and traversal to it.
 */
using Melnotro.Designer.SystemDesign.Implementation.Math.QuadTree;
using System.Collections.Generic;
using System.Windows;

namespace Melnotro.Designer.SdDrawing.Implementation.Math.QuadTree;

public class QuadTree<T> where T : IHasBounds
{
    public delegate void QTAction(QuadTreeNode<T> obj);

    private readonly Rect rectangle;
    private readonly QuadTreeNode<T> root;


    /// <summary>
    /// The bounds are fixed at construction, and the root node is built once from them.
    /// </summary>
    public QuadTree(Rect rectangle)
    {
        this.rectangle = rectangle;
        this.root = new QuadTreeNode<T>(this.rectangle);
    }

    public int Count => root.Count;

    public void Insert(T item)
    {
        root.Insert(item);
    }

    public List<T> Query(Rect area)
    {
        return root.Query(area);
    }

    public void Query(Rect area, List<T> foundItems)
    {
        root.Query(area, foundItems);
    }

    public void ForEach(QTAction action)
    {
        root.ForEach(action);
    }
}
