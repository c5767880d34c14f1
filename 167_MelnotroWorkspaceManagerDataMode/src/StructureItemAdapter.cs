using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using Melnotro;
using Melnotro.WorkspaceManager.Core;
using RT_Workspace = global::Melnotro.Dxp.Interfaces.RT_Workspace;
using WS_Interfaces = Melnotro.Dxp.Interfaces.WS_Interfaces;
using RT_Library = global::Melnotro.Dxp.Interfaces.RT_Library;
using RT_Security = global::Melnotro.Dxp.Interfaces.RT_Security;
using RT_SystemDesign = global::Melnotro.Dxp.Interfaces.RT_SystemDesign;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// Exposes the type and named parameter lookup of a StructureItem.
    /// </summary>
    internal class StructureItemAdapter : BaseAdapter,WS_Interfaces.IWSM_StructureItem
    {
        public StructureItemAdapter(AbstractObject aAdaptedObject):base(aAdaptedObject) {}

        private StructureItem AdaptedObject => GetAdaptedObject<StructureItem>();

        public string ItemType()
        {
            return AdaptedObject.ItemType;
        }

        /// <summary>
        /// The lookup and what it returns for an unknown name are left to StructureItem.
        /// </summary>
        public string ParameterValueByName(string argName)
        {
            return AdaptedObject.ParameterValueByName(argName);
        }
    }
}
