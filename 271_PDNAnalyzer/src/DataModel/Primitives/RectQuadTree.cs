/*
 * Quadtree over integer bounding rectangles. Rebuild splits a node's rect into four sub-rects
 * through GraphicHelper.GetSubRect and puts each element into every quadrant its bounds intersect.
 * It recurses until a node holds no more than the limit; leaves keep Elements and inner nodes keep
 * Children. GetElementsInRect walks down only through nodes whose rect meets the query and yields
 * matching elements once per Id. Rebuild must run before any query.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using PDNAnalyzer.Helpers;

namespace PDNAnalyzer.DataModel.Primitives
{
    internal class RectQuadTree<T> where T : IGetBounds, IObjectWithId
    {
        public IntPointBoundRect Rect { get; set; }
        public RectQuadTree<T>? Parent { get; set; }
        public List<RectQuadTree<T>>? Children { get; set; }
        public List<T>? Elements { get; set; }

        public RectQuadTree(RectQuadTree<T>? parent = null)
        {
            Parent = parent;
        }

        /// <summary>
        /// Plain linear filter on bounds intersection; it builds the element list for one quadrant.
        /// </summary>
        private ICollection<T> GetElementsCrossedByRect(ICollection<T> elements, IntPointBoundRect crossingRect)
        {
            var found = new List<T>();
            foreach (var tri in elements)
            {
                if (crossingRect.HaveIntersection(tri.GetBounds()))
                {
                    found.Add(tri);
                }
            }

            return found;
        }

        public void Rebuild(ICollection<T> inputElems, IntPointBoundRect insideRect, int maxElementsInQuad = 8)
        {
            // Clearing first means a reused node drops the children and elements left by an
            // earlier build.
            Clear(); // clear old tree

            // A rect with zero width or height is widened with Expand(1) before it is stored and
            // subdivided.
            if (insideRect.Width == 0 || insideRect.Height == 0)
            {
                insideRect.Expand(1);
            }

            Rect = insideRect;
            // The node splits only when it holds more than the limit, which is 8 by default;
            // otherwise it becomes a leaf.
            if (inputElems.Count() > maxElementsInQuad)
            {
                Children = new List<RectQuadTree<T>>();
                for (int i = 1; i <= 4; i++)
                {
                    var rectForQuad = GraphicHelper.GetSubRect(insideRect, i);

                    var crossingElements = GetElementsCrossedByRect(inputElems, rectForQuad);
                    // Quadrants that no element crosses get no child, so Children can hold fewer
                    // than four nodes, or none at all.
                    if (crossingElements.Count > 0)
                    {
                        var child = new RectQuadTree<T>(this);
                        Children.Add(child);
                        // If every element crosses this quadrant, splitting it again would not
                        // shrink the set, for example when elements are bigger than the quadrant.
                        // The child then gets an Int32.MaxValue limit and becomes a leaf, which
                        // ends the recursion.
                        var isAllTrisInside = inputElems.Count == crossingElements.Count;
                        child.Rebuild(crossingElements, rectForQuad, isAllTrisInside ? Int32.MaxValue : maxElementsInQuad);
                    }
                }
            }
            else
            {
                Elements = new List<T>();
                Elements.AddRange(inputElems);
            }
        }

        public void Clear()
        {
            Rect = new IntPointBoundRect();


            if (Children != null)
            {
                foreach (var child in Children)
                {
                    child.Clear();
                }
            }

            Children = null;
            Elements = null;
        }

        public IEnumerable<T> GetElementsInRect(IntPointBoundRect insideRect, Predicate<T>? predicate = null)
        {
            if (Rect.HaveIntersection(insideRect))
            {
                // usedIds belongs to this call. Elements can sit in several child quadrants, so
                // the parent's set drops repeats that come back from different children.
                var usedIds = new HashSet<int>();
                if (Elements != null)
                {
                    foreach (var element in Elements)
                    {
                        if (insideRect.HaveIntersection(element.GetBounds()))
                        {
                            // The predicate is checked only at leaves, after the bounds test and
                            // before the Id check.
                            if (predicate == null || predicate(element))
                            {
                                if (!usedIds.Contains(element.Id))
                                {
                                    usedIds.Add(element.Id);
                                    yield return element;
                                }
                            }
                        }
                    }
                }
                else //use children
                {
                    // A node built by Rebuild with more elements than the limit always has a
                    // Children list, though the list may be empty.
                    foreach (var child in Children!)
                    {
                        foreach (var element in child.GetElementsInRect(insideRect, predicate))
                        {
                            if (!usedIds.Contains(element.Id))
                            {
                                usedIds.Add(element.Id);
                                yield return element;
                            }
                        }
                    }
                }
            }
        }
    }
}
