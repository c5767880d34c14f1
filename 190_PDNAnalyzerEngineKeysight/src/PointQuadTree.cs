/*
 * Builds and queries a point quadtree over elements that report a position. Rebuild resets the
 * node and stores the bounds. If the node holds too many elements, it splits them into four
 * sub-rectangles and recurses; otherwise it keeps them as a leaf. Leaves have Elements set and
 * inner nodes have Children set. GetElementsInRect walks only the branches whose bounds intersect
 * the query. It yields matches lazily, so results reflect the tree as it stands when enumerated.
 */
using System;
using System.Collections.Generic;

namespace PDNAnalyzer.Engine.Keysight
{
    class PointQuadTree<T> where T : IGetPosition
    {
        public Rect Rect { get; set; }
        public PointQuadTree<T> Parent { get; set; }
        public List<PointQuadTree<T>> Children { get; set; }
        public List<T> Elements { get; set; }

        public PointQuadTree(PointQuadTree<T> parent = null)
        {
            this.Parent = parent;
        }

        /// <summary>
        /// Returns a new list holding the elements whose position the given rectangle reports as
        /// inside. The input collection is not changed.
        /// </summary>
        private ICollection<T> GetElementsInsideRect(ICollection<T> elements, Rect insideRect)
        {
            var retElements = new List<T>();
            foreach (var el in elements)
            {
                if (insideRect.IsPointInside(el.GetPosition()))
                {
                    retElements.Add(el);
                }
            }

            return retElements;
        }

        /// <summary>
        /// Positions are boxed and compared with Equals, so value equality decides the result. An
        /// empty or single-element collection counts as all at one position.
        /// </summary>
        private static bool AllAtSamePosition(ICollection<T> elements)
        {
            var isFirst = true;
            object firstPos = null;
            foreach (var el in elements)
            {
                object pos = el.GetPosition();
                if (isFirst)
                {
                    firstPos = pos;
                    isFirst = false;
                }
                else if (!Equals(firstPos, pos))
                {
                    return false;
                }
            }

            return true;
        }

        public void Rebuild(ICollection<T> inputElems, Rect insideRect, int maxElementsInQuad)
        {
            Clear();
            // Adds a tiny width or height to a degenerate rectangle so it still has an extent.
            if (insideRect.SizeX == 0)
            {
                insideRect.MaxX += double.Epsilon;
            }
            if (insideRect.SizeY == 0)
            {
                insideRect.MaxY += double.Epsilon;
            }
            this.Rect = insideRect;
            // Elements stacked on one point can never be separated, so they stay in a leaf instead
            // of splitting forever. With maxElementsInQuad 4, five distinct points split, while
            // five identical points form one leaf.
            if (inputElems.Count > maxElementsInQuad && !AllAtSamePosition(inputElems))
            {
                this.Children = new List<PointQuadTree<T>>();
                for (var i = 1; i <= 4; ++i)
                {
                    var subRect = MathHelper.GetSubRect(insideRect, i);
                    var subRectElems = GetElementsInsideRect(inputElems, subRect);
                    // Empty quadrants get no child, so Children can hold fewer than four nodes.
                    if (subRectElems.Count > 0)
                    {
                        var ch = new PointQuadTree<T>(this);
                        Children.Add(ch);
                        ch.Rebuild(subRectElems, subRect, maxElementsInQuad);
                    }
                }
            }
            else
            {
                this.Elements = new List<T>();
                this.Elements.AddRange(inputElems);
            }
        }
        
        /// <summary>
        /// Recursively clears children before dropping references.
        /// </summary>
        public void Clear()
        {
            Rect = Rect.Empty;
            if (Children != null)
            {
                foreach (var ch in Children)
                {
                    ch.Clear();
                }
            }
            Children = null;
            Elements = null;
        }

        public IEnumerable<T> GetElementsInRect(Rect insideRect, Predicate<T> predicate = null)
        {
            // Prunes whole subtrees whose bounds miss the query rectangle.
            if (Rect.Intersects(insideRect))
            {
                if (Elements != null)
                {
                    foreach (var el in Elements)
                    {
                        if (insideRect.IsPointInside(el.GetPosition()))
                        {
                            if (predicate == null || predicate(el))
                            {
                                yield return el;
                            }
                        }
                    }
                }
                else
                {
                    // Inner node: the same query and predicate are passed down to each child.
                    foreach (var ch in Children)
                    {
                        foreach (var el in ch.GetElementsInRect(insideRect, predicate))
                        {
                            yield return el;
                        }
                    }
                }
            }
        }
    }
}
