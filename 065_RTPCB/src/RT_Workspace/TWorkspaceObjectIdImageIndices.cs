using System.Collections.Generic;

namespace RT_Workspace
{
    /// <summary>
    /// The project panel's icon of a compiled object by its kind (the compilers' adapters show it):
    /// the host's image indices of nets, parts, components, pins, parameters, net labels and the harness
    /// objects; a kind without an icon of its own has none (Images.Consts.cNoImageIndex).
    /// </summary>
    public static class TWorkspaceObjectIdImageIndices
    {
        private static readonly Dictionary<TWorkspaceObjectId, int> ImageIndices = new Dictionary<TWorkspaceObjectId, int>
        {
            { TWorkspaceObjectId.eIdNet, Images.Consts.cImageIndexNet },
            { TWorkspaceObjectId.eIdSignal, Images.Consts.cImageIndexNet },
            { TWorkspaceObjectId.eIdPart, Images.Consts.cImageIndexPart },
            { TWorkspaceObjectId.eIdFullComponent, Images.Consts.cImageIndexComponent },
            { TWorkspaceObjectId.eIdFullComponentInstance, Images.Consts.cImageIndexComponent },
            { TWorkspaceObjectId.eIdPin, Images.Consts.cImageIndexPin },
            { TWorkspaceObjectId.eIdParameter, Images.Consts.cImageIndexParameter },
            { TWorkspaceObjectId.eIdNetLabel, Images.Consts.cImageIndexNetLabel },
            { TWorkspaceObjectId.eIdCable, Images.Consts.cImageIndexHarnessCable },
            { TWorkspaceObjectId.eIdNoConnect, Images.Consts.cImageIndexHarnessNoConnect },
            { TWorkspaceObjectId.eIdHarnessDefinition, Images.Consts.cImageIndexHarnessDefinition },
            { TWorkspaceObjectId.eIdHarnessConnector, Images.Consts.cImageIndexHarnessConnector },
            { TWorkspaceObjectId.eIdHarnessEntry, Images.Consts.cImageIndexHarnessEntry },
        };

        public static int GetImageIndicesForObjects(this TWorkspaceObjectId objectKind)
        {
            return ImageIndices.TryGetValue(objectKind, out var imageIndex) ? imageIndex : Images.Consts.cNoImageIndex;
        }
    }
}
