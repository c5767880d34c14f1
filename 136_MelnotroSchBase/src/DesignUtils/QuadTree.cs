/*
 * Indexes objects by their Min and Max corners in a recursive four-way split of an integer
 * rectangle, for fast point and rectangle hit tests. Add pushes each object into the deepest child
 * that wholly holds it and keeps straddling objects at the current node. A node holding more than
 * 16 objects below depth 32 splits and redistributes. Remove follows the same routing, so it needs
 * an object with the stored bounds. Queries gather matches at each visited node and descend only
 * where the point or rectangle reaches.
 */
using Melnotro.Sch.Base.DesignUtils.Interfaces;
using Melnotro.Sch.Base.Geometry;

namespace Melnotro.Sch.Base.DesignUtils;

public class QuadTree<T>
    where T : ISurfaceObject
{
    /// <summary>
    /// A node holding more than this many objects splits, unless it has already reached LevelsMax
    /// depth.
    /// </summary>
    private static readonly int ObjectsMax = 16;
    private static readonly int LevelsMax = 32;

    private readonly int level;
    private readonly int x;
    private readonly int y;
    private readonly int width;
    private readonly int height;

    private readonly List<T> objects = new();

    private readonly QuadTree<T>[] nodes;

    private enum Node
    {
        eTopRight = 0,
        eTopLeft = 1,
        eBottomLeft = 2,
        eBottomRight = 3
    }

    /// <summary>
    /// Converts corner coordinates to an origin plus a size: (0,0,100,80) gives a root at 0,0 with
    /// width 100 and height 80.
    /// </summary>
    public QuadTree(int minX, int minY, int maxX, int maxY) : this(0, minX, minY, maxX - minX, maxY - minY)
    {
    }

    private QuadTree(int level, int x, int y, int width, int height)
    {
        this.level = level;
        this.x = x;
        this.y = y;
        this.width = width;
        this.height = height;
        nodes = new QuadTree<T>[4];
    }

    /// <summary>
    /// Builds the four children from integer halves of the size: width 100 and height 80 give 50 by
    /// 40 children, with the right and top ones starting at x+50 and y+40. Existing children and
    /// their contents are replaced.
    /// </summary>
    private void Split()
    {
        var halfWidth = width / 2;
        var halfHeight = height / 2;
        // bottomRight
        nodes[(int)Node.eBottomRight] = new QuadTree<T>(level + 1, x + halfWidth, y, halfWidth, halfHeight);
        // bottomLeft
        nodes[(int)Node.eBottomLeft] = new QuadTree<T>(level + 1, x, y, halfWidth, halfHeight);
        // topLeft
        nodes[(int)Node.eTopLeft] = new QuadTree<T>(level + 1, x, y + halfHeight, halfWidth, halfHeight);
        // topRight
        nodes[(int)Node.eTopRight] = new QuadTree<T>(level + 1, x + halfWidth, y + halfHeight, halfWidth, halfHeight);
    }

    public bool IsLeaf() =>
        nodes[0] == null;

    public void Add(T obj)
    {
        if (!IsLeaf())
        {
            // try to move it to sub node
            var dest = GetSubNodeForAdd(obj);

            if (dest != null)
            {
                dest.Add(obj);
                return;
            }
        }

        // Straddling objects also land here; passing the threshold triggers a split plus a pass
        // that pushes down every object that now fits a child, while straddlers stay.
        objects.Add(obj);

        // we should split the quad
        if (objects.Count > ObjectsMax && level < LevelsMax)
        {
            if (IsLeaf())
            {
                // split the quad
                Split();
            }

            // move the objects to sub nodes
            for (var i = objects.Count - 1; i >= 0; i--)
            {
                // Walking backwards keeps the indexes valid while RemoveAt shrinks the list.
                var dest = GetSubNodeForAdd(objects[i]);
                if (dest != null)
                {
                    dest.Add(objects[i]);
                    objects.RemoveAt(i);
                }
            }
        }
    }

    /// <summary>
    /// Returns a child only when the bounds lie wholly on one side of both midlines, else null.
    /// With x=0 and width 100 the midline is 50: Max.X 49 goes left, Min.X 50 goes right, and a
    /// span from 40 to 60 stays here.
    /// </summary>
    private QuadTree<T> GetSubNodeForAdd(ISurfaceObject box)
    {
        QuadTree<T> dest = null;

        var halfX = x + (width / 2);
        var halfY = y + (height / 2);
        if (box.Max.X < halfX)
        {
            if (box.Max.Y < halfY)
            {
                dest = nodes[(int)Node.eBottomLeft];
            }
            else if (box.Min.Y >= halfY)
            {
                dest = nodes[(int)Node.eTopLeft];
            }
        }
        else if (box.Min.X >= halfX)
        {
            if (box.Max.Y < halfY)
            {
                dest = nodes[(int)Node.eBottomRight];
            }
            else if (box.Min.Y >= halfY)
            {
                dest = nodes[(int)Node.eTopRight];
            }
        }

        return dest;
    }

    public void Remove(T obj)
    {
        if (!IsLeaf())
        {
            // try to move it to sub node
            var dest = GetSubNodeForAdd(obj);

            if (dest != null)
            {
                dest.Remove(obj);
                return;
            }
        }

        // List.Remove uses the element type's equality, so for the surface types the first entry
        // in this node with the same identifier is removed.
        objects.Remove(obj);
    }

    public List<T> CollidesWith(Point point)
    {
        var quads = new List<T>();
        RetrieveIntersecting(point, quads);
        return quads;
    }

    public List<T> CollidesWith(Box2 box)
    {
        var quads = new List<T>();
        RetrieveIntersecting(box, quads);
        return quads;
    }

    /// <summary>
    /// A rectangle can overlap several quadrants, so every child whose half the rectangle reaches
    /// on both axes is searched.
    /// </summary>
    private void RetrieveIntersecting(Box2 box, List<T> list)
    {
        foreach (var currQuad in objects)
        {
            if (currQuad.Intersect(box))
            {
                list.Add(currQuad);
            }
        }

        if (!IsLeaf())
        {
            var halfX = x + (width / 2);
            var halfY = y + (height / 2);
            var yBelowHalfY = box.Min.Y < halfY;
            var yHigherOrEqHalfY = box.Max.Y >= halfY;

            if (box.Min.X < halfX)
            {
                if (yBelowHalfY)
                {
                    nodes[(int)Node.eBottomLeft].RetrieveIntersecting(box, list);
                }

                if (yHigherOrEqHalfY)
                {
                    nodes[(int)Node.eTopLeft].RetrieveIntersecting(box, list);
                }
            }

            if (box.Max.X >= halfX)
            {
                if (yBelowHalfY)
                {
                    nodes[(int)Node.eBottomRight].RetrieveIntersecting(box, list);
                }

                if (yHigherOrEqHalfY)
                {
                    nodes[(int)Node.eTopRight].RetrieveIntersecting(box, list);
                }
            }
        }
    }

    private void RetrieveIntersecting(Point point, List<T> list)
    {
        foreach (var currQuad in objects)
        {
            if (currQuad.Intersect(point))
            {
                list.Add(currQuad);
            }
        }

        // A point reaches at most one child; a point exactly on a midline goes to the right or top
        // child, as Add does for objects whose Min equals the midline.
        var node = GetSubNode(point);
        if (node is not null)
        {
            node.RetrieveIntersecting(point, list);
        }
    }

    private QuadTree<T> GetSubNode(Point point)
    {
        QuadTree<T> dest = null;

        var halfX = x + (width / 2);
        var halfY = y + (height / 2);
        var yBelowHalfY = point.Y < halfY;
        var yHigherOrEqHalfY = point.Y >= halfY;

        if (point.X < halfX)
        {
            if (yBelowHalfY)
            {
                dest = nodes[(int)Node.eBottomLeft];
            }
            else if (yHigherOrEqHalfY)
            {
                dest = nodes[(int)Node.eTopLeft];
            }
        }
        else if (point.X >= halfX)
        {
            if (yBelowHalfY)
            {
                dest = nodes[(int)Node.eBottomRight];
            }
            else if (yHigherOrEqHalfY)
            {
                dest = nodes[(int)Node.eTopRight];
            }
        }

        return dest;
    }

    /// <summary>
    /// Writes each non-empty node's bounds indented two spaces per level and its objects one space
    /// deeper, printing one coordinate when Min equals Max; every visited node adds a blank line.
    /// </summary>
    public string Dump()
    {
        var dump = string.Empty;

        if (objects.Count != 0)
        {
            dump += new string(' ', level * 2);
            dump += $"T({level}):{x},{y} -> {x + width},{y + height}:\n";

            foreach (var quad in objects)
            {
                dump += new string(' ', (level * 2) + 1);
                if (quad.Min == quad.Max)
                {
                    dump += $"{quad.Min} -> {quad}\n";
                }
                else
                {
                    dump += $"({quad.Min},{quad.Max}) -> {quad}\n";
                }
            }
        }

        if (!IsLeaf())
        {
            foreach (var node in nodes)
            {
                dump += node.Dump();
            }
        }


        dump += "\n";

        return dump;
    }

    /// <summary>
    /// Replaces the children with four fresh empty quadrants and drops this node's own objects, so
    /// afterwards the node is never a leaf.
    /// </summary>
    public void Clear()
    {
        Split();
        objects.Clear();
    }
}
