/*
 * Wraps a VariedValueItem as IVariedValueItem, returning its variant name and varied value strings
 * as the item holds them.
 */
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using Melnotro;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class VariedValueItemAdapter : BaseAdapter,WS_Interfaces.IVariedValueItem
    {
        public VariedValueItemAdapter(AbstractObject aAdaptedObject):base(aAdaptedObject) {}

        private VariedValueItem AdaptedObject => GetAdaptedObject<VariedValueItem>();

        public string DM_VariantName()
        {
            return AdaptedObject.VariantName;
        }

        public string DM_VariedValue()
        {
            return AdaptedObject.VariedValue;
        }
    }
}
