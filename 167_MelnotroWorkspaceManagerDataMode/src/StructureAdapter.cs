/*
 * Presents a Structure as an IWSM_Structure. The item count is forwarded unchanged, and each item
 * asked for is handed back as an IWSM_StructureItem.
 */
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using Melnotro;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class StructureAdapter : BaseAdapter,WS_Interfaces.IWSM_Structure
    {
        public StructureAdapter(AbstractObject aAdaptedObject):base(aAdaptedObject) {}

        private Structure AdaptedObject => GetAdaptedObject<Structure>();

        public WS_Interfaces.IWSM_StructureItem GetItem(int argIndex)
        {
            WS_Interfaces.IWSM_StructureItem c;
            // The raw item at argIndex goes to ObjectSupports, which fills c with its interface
            // view. c is returned exactly as that call set it.
            BasicUtils.ObjectSupports<WS_Interfaces.IWSM_StructureItem>(AdaptedObject.GetItem(argIndex),out c);
            return c;
        }

        public int ItemCount()
        {
            return AdaptedObject.ItemCount;
        }
    }

}
