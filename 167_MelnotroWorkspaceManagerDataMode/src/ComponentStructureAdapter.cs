/*
 * Wraps one ComponentStructure node and forwards reads, cross-probing and sub-project path changes
 * to it. Child nodes are fetched by index and converted to IWSM_ComponentStructure through
 * ObjectSupports. Callers walk the tree by pairing GetComponentCount with GetComponentStructure.
 */
using DXP;
using WS_BasicDeclarations;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class ComponentStructureAdapter : BaseAdapter, IWSM_ComponentStructure
    {
        public ComponentStructureAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject) { }

        private ComponentStructure AdaptedObject => GetAdaptedObject<ComponentStructure>();

        public void CrossProbe(bool argOnlyIfOpen) => AdaptedObject.CrossProbe(argOnlyIfOpen);
        public int GetComponentCount() => AdaptedObject.GetComponentCount();
        public IWSM_ComponentStructure GetComponentStructure(int argIndex) { BasicUtils.ObjectSupports(AdaptedObject.GetComponentStructure(argIndex), out IWSM_ComponentStructure lResult); return lResult; }
        public string GetConfigurationName() => AdaptedObject.GetConfigurationName();
        public string GetDescription() => AdaptedObject.GetDescription();
        public string GetDesignator() => AdaptedObject.GetDesignator();
        public string GetLibraryReference() => AdaptedObject.GetLibraryReference();
        public string GetNexusDeviceId() => AdaptedObject.GetNexusDeviceId();
        public string GetSubProjectPath() => AdaptedObject.GetSubProjectPath();
        /// <summary>
        /// Uses this adapter's own GetHashCode, not the wrapped structure's.
        /// </summary>
        public nint ObjectAddress() => GetHashCode();
        /// <summary>
        /// Both strings pass through StringUtils.Unnull before they reach the wrapped structure.
        /// </summary>
        public void SetSubProjectPath(string argPath, string argConfigurationName) => AdaptedObject.SetSubProjectPath(StringUtils.Unnull(argPath), StringUtils.Unnull(argConfigurationName));
        /// <summary>
        /// Implemented explicitly, so object.GetType is not hidden. Through the interface it
        /// returns the wrapped structure's TStructureComponentType.
        /// </summary>
        TStructureComponentType IWSM_ComponentStructure.GetType() => AdaptedObject.GetType();
    }
}
