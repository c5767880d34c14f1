/*
 * Holds the list of reuse blocks and looks a block up either by a component it contains or by its
 * ID. Both lookups scan Items in order and return the first match or null.
 */
using System.Collections.Generic;
using RT_Workspace;
using WS_Interfaces;
using DXP;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class ReuseBlocks : Connective
    {
        public List<ReuseBlock> Items { get; private set; }

        public ReuseBlocks(Connective aDocument) : base(aDocument)
        {
            ObjectKind = TWorkspaceObjectId.eIdReuseBlocks;
            Items = new List<ReuseBlock>();
        }

        protected override IAdapter DoCreateAdapter()
        {
            return new ReuseBlocksAdapter(this);
        }

        protected override AbstractObject CreateThis(Connective aDocument)
        {
            return new ReuseBlocks(aDocument);
        }

        /// <summary>
        /// Delegates to each block's FindReuseComponent, so a component listed in several blocks
        /// resolves to the earliest block in Items.
        /// </summary>
        public ReuseBlock FindReuseBlockByComponent(FullComponent aComponent)
        {
            for (int I = 0; I < Items.Count; I++)
            {
                ReuseBlock reuseBlock = (ReuseBlock)Items[I];

                ReuseComponent reuseComponent = reuseBlock.FindReuseComponent(aComponent);
                if (reuseComponent != null)
                {
                    return reuseBlock;
                }
            }

            return null;
        }

        public ReuseBlock FindReuseBlockById(string aBlockID)
        {
            for (int I = 0; I < Items.Count; I++)
            {
                ReuseBlock reuseBlock = (ReuseBlock)Items[I];

                // IDs are compared with StringUtils.SameText, and when several blocks share an ID,
                // the first in Items wins.
                if (StringUtils.SameText(reuseBlock.ID, aBlockID))
                {
                    return reuseBlock;
                }
            }

            return null;
        }
    }
}
