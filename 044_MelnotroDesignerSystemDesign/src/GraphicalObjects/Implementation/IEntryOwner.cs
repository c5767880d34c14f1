/*
 * Owner with a settable rectangle and a separate bounds query.
 */
using System.Windows;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation
{
    public interface IEntryOwner
    {
        Rect Rect { get; set; }
        Rect GetBounds();
    }
}
