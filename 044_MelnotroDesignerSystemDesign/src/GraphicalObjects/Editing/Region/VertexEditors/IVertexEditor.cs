/*
 * Edits region segments from a point, yields commands for the changes to a region, and can cancel
 * the edit.
 */
using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Melnotro.Infrastructure.Commands.Interfaces;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Region.VertexEditors
{
    public interface IVertexEditor
    {
        void EditSegments(Point point);

        ICommand[] GetChangedCommands(RegionDocumentItem region);

        void Cancel();
    }
}
