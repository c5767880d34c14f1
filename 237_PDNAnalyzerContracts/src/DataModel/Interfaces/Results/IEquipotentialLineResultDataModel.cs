using PCB;
using System.Collections.Generic;

#nullable disable
namespace PDNAnalyzer.Contracts.DataModel.Interfaces.Results
{
    /// <summary>
    /// Equipotential line result that owns synthetic meshes drawn on a board layer.
    /// </summary>
    public interface IEquipotentialLineResultDataModel
    {
        /// <summary>
        /// Child meshes created for this line; RemoveMeshesFromBoard takes them off the layers.
        /// </summary>
        List<ISynthethicMeshItemResultDataModel> MeshChildren { get; set; }

        /// <summary>
        /// Draws onto the given layer.
        /// </summary>
        void Draw(IV7_Layer layer);

        /// <summary>
        /// Releases this result.
        /// </summary>
        void DestroySelf();

        /// <summary>
        /// Removes all created meshes from layers. If "removeLines == false", skips the equipotential line meshes.
        /// </summary>
        /// <param name="removeLines">Removes equipotential lines, if <see langword="true" />.</param>
        /// <param name="removeInfos">Removes "infos". Voltage/current amount.</param>
        void RemoveMeshesFromBoard(bool removeLines = true, bool removeInfos = true);
    }
}
