/*
 * Edits region segments from a cursor point, can cancel the edit, and yields commands for the
 * changes made to a region.
 */
using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Melnotro.Infrastructure.Commands.Interfaces;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Region.EdgeEditors
{
    public interface IEdgeEditor
    {
        void EditSegments(Point cursorPoint);

        void Cancel();

        ICommand[] GetChangedCommands(RegionDocumentItem region);
    }
}
