/*
 * Edits an arc's angle, can cancel the edit, and returns commands describing the changes to a
 * region.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Melnotro.Infrastructure.Commands.Interfaces;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Region.PropertiesEditors
{
    public interface IArcAngleEditor
    {
        void EditAngle(double angle);

        void Cancel();

        ICommand[] GetChangedCommands(RegionDocumentItem region);
    }
}
