// The quad tree's node, which no file of the tree held: written from its caller (QuadTree). A node keeps the items
// that fit none of its four quarters; the others go down to the quarter that holds them.
using Melnotro.Designer.SystemDesign.Implementation.Math.QuadTree;
using System.Collections.Generic;
using System.Windows;

namespace Melnotro.Designer.SdDrawing.Implementation.Math.QuadTree;

/// <summary>
/// Items stay in this node until it holds MaxItems. The next insert splits the node and pushes down
/// every item that fits wholly inside one quarter.
/// </summary>
public class QuadTreeNode<T> where T : IHasBounds
{
    /// <summary>
    /// MaxItems is the count at which the following insert splits the node. MinSize stops splitting
    /// once a quarter would be under 1 unit on either side.
    /// </summary>
    private const int MaxItems = 8;
    private const double MinSize = 1;

    private readonly List<T> items = new List<T>();
    private QuadTreeNode<T>[] nodes;

    public QuadTreeNode(Rect bounds)
    {
        Bounds = bounds;
    }

    public Rect Bounds { get; }

    public IReadOnlyList<T> Items => items;

    /// <summary>
    /// Sums this node and all its descendants, so every node is visited on each read.
    /// </summary>
    public int Count
    {
        get
        {
            int count = items.Count;
            if (nodes != null)
                foreach (QuadTreeNode<T> node in nodes)
                    count += node.Count;
            return count;
        }
    }

    public void Insert(T item)
    {
        // Example: a 100x100 node holding 8 items splits on the ninth insert into four 50x50
        // quarters, and an item straddling the centre line stays in this node. A node 1.5 wide
        // never splits, since its half of 0.75 is below MinSize.
        if (nodes == null && items.Count >= MaxItems && Bounds.Width / 2 >= MinSize && Bounds.Height / 2 >= MinSize)
            Split();
        if (nodes != null)
        {
            foreach (QuadTreeNode<T> node in nodes)
            {
                // The first quarter that contains the item wins, and Rect.Contains needs the whole
                // item inside. An item lying on a shared edge therefore goes to the earlier
                // quarter, in the order top-left, top-right, bottom-left, bottom-right.
                if (node.Bounds.Contains(item.Bounds))
                {
                    node.Insert(item);
                    return;
                }
            }
        }
        items.Add(item);
    }

    public List<T> Query(Rect area)
    {
        var found = new List<T>();
        Query(area, found);
        return found;
    }

    public void Query(Rect area, List<T> foundItems)
    {
        foreach (T item in items)
            if (area.IntersectsWith(item.Bounds))
                foundItems.Add(item);
        if (nodes == null)
            return;
        foreach (QuadTreeNode<T> node in nodes)
        {
            // Quarters that do not meet the area are skipped, so a query visits only the branches
            // it overlaps. IntersectsWith counts touching edges as meeting.
            if (node.Bounds.IsEmpty || !area.IntersectsWith(node.Bounds))
                continue;
            node.Query(area, foundItems);
        }
    }

    public void ForEach(QuadTree<T>.QTAction action)
    {
        action(this);
        if (nodes != null)
            foreach (QuadTreeNode<T> node in nodes)
                node.ForEach(action);
    }

    private void Split()
    {
        double w = Bounds.Width / 2, h = Bounds.Height / 2;
        nodes = new[]
        {
            new QuadTreeNode<T>(new Rect(Bounds.Left, Bounds.Top, w, h)),
            new QuadTreeNode<T>(new Rect(Bounds.Left + w, Bounds.Top, w, h)),
            new QuadTreeNode<T>(new Rect(Bounds.Left, Bounds.Top + h, w, h)),
            new QuadTreeNode<T>(new Rect(Bounds.Left + w, Bounds.Top + h, w, h)),
        };
        // The items are copied out and the list cleared before reinserting. nodes is already set,
        // so each Insert sends an item down or keeps it here without splitting again.
        var kept = new List<T>(items);
        items.Clear();
        foreach (T item in kept)
            Insert(item);
    }
}
