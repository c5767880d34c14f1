/*
 * Uses Rect.Contains, so points on the edges count as hits and an empty rect hits nothing.
 */
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using System.Windows;

namespace Melnotro.Designer.SystemDesign.Implementation.Editing
{
    public sealed class RectHitTest : IHitTestable
    {
        private readonly Rect rect;

        public RectHitTest(Rect rect)
        {
            this.rect = rect;
        }

        public bool HitTest(Point point)
        {
            return rect.Contains(point);
        }
    }
}
