/*
 * Gives read access to a StructureItem through IWSM_StructureItem: its type string, and its
 * parameter values looked up by name, both read straight from the wrapped item.
 */
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using Melnotro;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class StructureItemAdapter : BaseAdapter,WS_Interfaces.IWSM_StructureItem
    {
        public StructureItemAdapter(AbstractObject aAdaptedObject):base(aAdaptedObject) {}

        private StructureItem AdaptedObject => GetAdaptedObject<StructureItem>();

        public string ItemType()
        {
            return AdaptedObject.ItemType;
        }

        /// <summary>
        /// The name is passed on unchanged, so any matching rules and the result for an unknown
        /// name are the item's own.
        /// </summary>
        public string ParameterValueByName(string argName)
        {
            return AdaptedObject.ParameterValueByName(argName);
        }
    }
}
