/*
 * Reports a hit when any member hits and stops at the first one. An empty group never hits, and
 * the sequence is enumerated again on every call.
 */
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using System.Collections.Generic;
using System.Windows;

namespace Melnotro.Designer.SystemDesign.Implementation.Editing
{
    public sealed class HitTestGroup : IHitTestable
    {
        private IEnumerable<IHitTestable> hitTests;

        public HitTestGroup(IEnumerable<IHitTestable> hitTests)
        {
            this.hitTests = hitTests;
        }

        public bool HitTest(Point point)
        {
            foreach (var hitTest in hitTests)
            {
                if (hitTest.HitTest(point))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
