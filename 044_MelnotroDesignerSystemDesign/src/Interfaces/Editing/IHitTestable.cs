/*
 * One method: reports whether a WPF point hits the object.
 */
using System.Windows;

namespace Melnotro.Designer.SystemDesign.Interfaces.Editing
{
    public interface IHitTestable
    {
        bool HitTest(Point point);
    }
}
