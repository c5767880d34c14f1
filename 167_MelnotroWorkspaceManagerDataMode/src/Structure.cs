/*
 * Ordered list of StructureItem records, with adding, removal, index access and lookup of the
 * first item of a given type. ProjectStructure saves and loads it, and DocumentStructure scans it.
 */
using System.Collections.Generic;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class Structure : AbstractObject
    {
        public Structure() :
            base(null)
        {
            fItems = new List<Melnotro.WorkspaceManager.DataModel.StructureItem>();
        }

        protected override IAdapter DoCreateAdapter()
        {
            return new StructureAdapter(this);
        }

        public void Clear()
        {
            fItems.Clear();
        }

        public StructureItem AddItem(string aType)
        {
            StructureItem result = new StructureItem(aType);
            fItems.Add(result);
            return result;
        }

        /// <summary>
        /// aIndex must be valid; the items after it move down by one.
        /// </summary>
        public void RemoveItem(int aIndex)
        {
            fItems.RemoveAt(aIndex);
        }

        /// <summary>
        /// Returns the first item whose type matches aType by SameText, or null when none does.
        /// </summary>
        public StructureItem GetItemByType(string aType)
        {
            for (int i = 0; i < fItems.Count; i++)
            {
                if (DXP.StringUtils.SameText(GetItem(i).ItemType, aType))
                {
                    return GetItem(i);
                }
            }
            return null;
        }

        public int ItemCount
        {
            get
            {
                return fItems.Count;
            }
        }

        public StructureItem GetItem(int aIndex)
        {
            return fItems[aIndex];
        }

        private List<StructureItem> fItems;
    }
}
