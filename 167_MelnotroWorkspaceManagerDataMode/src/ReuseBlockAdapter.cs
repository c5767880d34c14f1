/*
 * Presents a ReuseBlock through RT_Workspace.IReuseBlock. Identity and vault values come from
 * properties of the wrapped object, while components and nets are reached by index or by lookup.
 * Lookups convert the incoming interface back to its class with Adapters.ToClass, call the wrapped
 * object, and convert the result to the matching reuse interface with BasicUtils.ObjectSupports. A
 * null argument is passed on as null instead of being converted.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
    internal class ReuseBlockAdapter : ConnectiveAdapter, RT_Workspace.IReuseBlock
    {
        public ReuseBlockAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject)
        {
        }

        private ReuseBlock AdaptedObject => GetAdaptedObject<ReuseBlock>();


        #region RT_Workspace.IReuseBlock Members

        public string DM_BlockID()
        {
            return AdaptedObject.ID;
        }

        public string DM_BlockItemGUID()
        {
            return AdaptedObject.ItemGUID;
        }

        public string DM_BlockItemRevisionGUID()
        {
            return AdaptedObject.RevisionGUID;
        }

        public string DM_BlockItemRevisionHRID()
        {
            return AdaptedObject.RevisionHRID;
        }

        /// <summary>
        /// DM_BlockName, DM_Designator and DM_LogicalDesignator all return the same Designator
        /// property.
        /// </summary>
        public string DM_BlockName()
        {
            return AdaptedObject.Designator;
        }

        public string DM_BlockVaultGUID()
        {
            return AdaptedObject.VaultGUID;
        }

        public string DM_Description()
        {
            return AdaptedObject.Description;
        }

        public string DM_Designator()
        {
            return AdaptedObject.Designator;
        }

        public RT_Workspace.IReuseComponent DM_FindReuseComponent(RT_Workspace.IComponent argComponent)
        {
            // The null check keeps Adapters.ToClass from seeing a null interface. What
            // FindReuseComponent returns for null or an unknown component decides the result here.
            BasicUtils.ObjectSupports(AdaptedObject.FindReuseComponent(argComponent == null ? null : Adapters.ToClass<FullComponent>(argComponent)), out RT_Workspace.IReuseComponent outReuse);
            return outReuse;
        }

        public RT_Workspace.IReuseNet DM_FindReuseNet(RT_Workspace.INet argNet)
        {
            BasicUtils.ObjectSupports(AdaptedObject.FindReuseNet(argNet == null ? null : Adapters.ToClass<Net>(argNet)), out RT_Workspace.IReuseNet outReuse);
            return outReuse;
        }

        /// <summary>
        /// The index goes straight to ReuseComponents, so any bounds check is left to that
        /// collection. The valid range is 0 to DM_GetReuseComponentCount() - 1, for example 0 to 2
        /// for three components.
        /// </summary>
        public RT_Workspace.IReuseComponent DM_GetReuseComponentByIndex(int argIndex)
        {
            BasicUtils.ObjectSupports(AdaptedObject.ReuseComponents[argIndex], out RT_Workspace.IReuseComponent reuse);
            return reuse;
        }

        public int DM_GetReuseComponentCount()
        {
            return AdaptedObject.ReuseComponents.Count;
        }

        public RT_Workspace.IReuseNet DM_GetReuseNetByIndex(int argIndex)
        {
            BasicUtils.ObjectSupports(AdaptedObject.ReuseNets[argIndex], out RT_Workspace.IReuseNet reuse);
            return reuse;
        }

        public int DM_GetReuseNetCount()
        {
            return AdaptedObject.ReuseNets.Count;
        }

        public bool DM_IsDissolved()
        {
            return AdaptedObject.IsDissolved;
        }

        public bool DM_IsFormal()
        {
            return AdaptedObject.IsFormal;
        }

        public string DM_LogicalDesignator()
        {
            return AdaptedObject.Designator;
        }

        /// <summary>
        /// The PCB values come from separate Pcb-prefixed properties, not from the block's own
        /// ItemGUID and RevisionGUID.
        /// </summary>
        public string DM_SelectedPCBItemGUID()
        {
            return AdaptedObject.PcbItemGUID;
        }

        public string DM_SelectedPCBItemRevisionGUID()
        {
            return AdaptedObject.PcbRevisionGUID;
        }

        public string DM_SelectedPCBVaultGUID()
        {
            return AdaptedObject.PcbVaultGUID;
        }
        #endregion
    }
}
