using Rt_EDMS;

namespace VaultExplorer.Common.Classes
{
    /// <summary>A vault item as a row dragged from the folder's items onto the tree: the item and its name.</summary>
    public class ItemWrapper
    {
        private readonly IULB_Item item;

        public ItemWrapper(IULB_Item item)
        {
            this.item = item;
        }

        public string HRID => item?.GetHRID();

        public IULB_Item GetItem() => item;
    }
}
