using EDP;
using SCH;
using Label = ExportProject.Sch.Dto.DrawingObjects.Label;

namespace ExportProject.Sch;

public partial class CompiledNetExporter
{
  /// <summary>
  /// A net label of the compiled net drawn as its sheet label; null for an inferred label or one
  /// the data model has no sheet object for.
  /// </summary>
  private Label ExportNetLabel(INetItem netLabel)
  {
    if (netLabel == null || netLabel.DM_IsInferredObject() || !dataModel.SupportsInterface(netLabel.DM_SchHandle(), out object schObject))
    {
      return null;
    }

    return schObject is ISch_NetLabel schNetLabel ? SchematicGraphicalObjectExporter.LabelGraphics(fontManager, schNetLabel, true) : null;
  }
}
