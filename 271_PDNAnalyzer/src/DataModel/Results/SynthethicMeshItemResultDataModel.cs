/*
 * Marks a mesh result as synthetic and adds a forced color and an extra Z offset to the inherited
 * data.
 */
using PDNAnalyzer.Contracts.DataModel.Interfaces.Results;

namespace PDNAnalyzer.DataModel.Results
{
    public class SynthethicMeshItemResultDataModel : MeshItemResultDataModel, ISynthethicMeshItemResultDataModel
    {
        public override bool IsSynthetic => true;
        public uint ForcedColor { get; set; }
        public double AdditionalZOffset { get; set; }
    }
}
