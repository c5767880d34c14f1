/*
 * Presents a ReuseBlocks collection through RT_Workspace.IReuseBlocks. It offers lookup of a block
 * by component or by ID, plus indexed access over Items. Each result is converted to IReuseBlock
 * through BasicUtils.ObjectSupports.
 */
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class ReuseBlocksAdapter : ConnectiveAdapter, RT_Workspace.IReuseBlocks
    {
        public ReuseBlocksAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject)
        {
        }

        private ReuseBlocks AdaptedObject => GetAdaptedObject<ReuseBlocks>();


        #region RT_Workspace.IReuseBlocks Members

        public RT_Workspace.IReuseBlock DM_FindReuseBlockByComponent(RT_Workspace.IComponent argComponent)
        {
            // A null component is forwarded as null rather than converted with Adapters.ToClass.
            BasicUtils.ObjectSupports(
                AdaptedObject.FindReuseBlockByComponent(argComponent == null ? null : Adapters.ToClass<FullComponent>(argComponent))
            , out RT_Workspace.IReuseBlock block);
            return block;
        }

        public RT_Workspace.IReuseBlock DM_FindReuseBlockByID(string argBlockID)
        {
            BasicUtils.ObjectSupports(
                AdaptedObject.FindReuseBlockById(argBlockID)
                , out RT_Workspace.IReuseBlock block);
            return block;
        }

        /// <summary>
        /// Pair this with DM_GetReuseBlockCount: indexes run from 0 to the count minus one, and
        /// both read from Items.
        /// </summary>
        public RT_Workspace.IReuseBlock DM_GetReuseBlockByIndex(int argIndex)
        {
            BasicUtils.ObjectSupports(
                AdaptedObject.Items[argIndex]
                , out RT_Workspace.IReuseBlock block);
            return block;
        }

        public int DM_GetReuseBlockCount()
        {
            return AdaptedObject.Items.Count;
        }
        #endregion
    }
}
