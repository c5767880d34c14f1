/*
 * Exposes the mesh items, project and simulation labels, overall bounding box and voltage bounds,
 * plus queries that pick items by net, layer or network; Clear is the only member that changes
 * state.
 */
namespace PDNAnalyzer.Contracts.DataModel
{
    public interface IMeshResultsDataModel
    {
        IEnumerable<IMeshItemResultDataModel> Children { get; }

        string Project { get; }

        string Simulation { get; }


        BoundingBox BoundingBox { get; }

        BoundLine VoltageBounds { get; }

        IEnumerable<IMeshItemResultDataModel> GetAllChildren(INetDataModel netObject, ILayerDataModel layerObject);

        /// <summary>
        /// The two flags choose whether items on 2D layers and items on 3D layers are included.
        /// </summary>
        IEnumerable<IMeshItemResultDataModel> GetAllChildrenByNetwork(INetworkDataModel network, bool use2DLayers, bool use3DLayers);

        IEnumerable<IMeshItemResultDataModel> GetAllChildrenByNets(INetDataModel[] nets, bool use2DLayers, bool use3DLayers);

        IEnumerable<INetDataModel> GetAllNetsOfChildren(IPDNADocument document);

        IEnumerable<IMeshItemResultDataModel> GetAllChildrenByNet(string net, bool use2DLayers, bool use3DLayers);

        IEnumerable<IMeshItemResultDataModel> GetAllChildrenByLayer(ILayerDataModel layerInfo);

        void Clear();
    }
}
