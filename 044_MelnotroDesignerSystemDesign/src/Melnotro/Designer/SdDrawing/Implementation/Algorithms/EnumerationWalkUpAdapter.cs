using System.Collections;
using System.Collections.Generic;
using Melnotro.GeometryMaker;

namespace Melnotro.Designer.SdDrawing.Implementation.Algorithms
{
    // A geometry group and its parents, which no file of the tree held: written from its caller (the document
    // control's hit test walks from the innermost group hit up to the outermost).
    public class EnumerationWalkUpAdapter<T> : IEnumerable<T> where T : class, IGeometryItemsGroup
    {
        private readonly T start;

        public EnumerationWalkUpAdapter(T start)
        {
            this.start = start;
        }

        /// <summary>
        /// The start, then each parent in turn up to the root; nothing when there is no start.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            for (T group = start; group != null; group = group.Parent as T)
                yield return group;
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
