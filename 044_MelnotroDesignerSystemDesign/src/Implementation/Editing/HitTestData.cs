/*
 * Pairs an arbitrary tag with the hit test that decides whether a point hits it. With no algorithm
 * it never reports a hit.
 */
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using System.Windows;

namespace Melnotro.Designer.SystemDesign.Implementation.Editing
{
    public sealed class HitTestData : IHitTestable
    {
        private IHitTestable hitTestAlgorithm;

        public HitTestData(object taggedObject, IHitTestable hitTestAlgorithm)
        {
            Tag = taggedObject;
            this.hitTestAlgorithm = hitTestAlgorithm;
        }

        public object Tag { get; }

        public bool HitTest(Point point)
        {
            if (hitTestAlgorithm == null)
            {
                return false;
            }

            return hitTestAlgorithm.HitTest(point);
        }
    }
}
