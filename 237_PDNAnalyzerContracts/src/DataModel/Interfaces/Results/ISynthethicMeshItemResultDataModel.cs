/*
 * A mesh item result with a settable uint forced color and an extra Z offset;
 * IEquipotentialLineResultDataModel holds these as MeshChildren.
 */
namespace PDNAnalyzer.Contracts.DataModel.Interfaces.Results
{
    public interface ISynthethicMeshItemResultDataModel :
    IMeshItemResultDataModel,
    IMeshItemBaseResultDataModel
    {
        uint ForcedColor { get; set; }

        double AdditionalZOffset { get; set; }
    }
}
