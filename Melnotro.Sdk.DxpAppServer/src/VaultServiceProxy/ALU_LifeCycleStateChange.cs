namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    /// <summary>
    /// A change of a revision's lifecycle state: the transition taken, the state after it and its note.
    /// </summary>
    public class ALU_LifeCycleStateChange : ALU_Object
    {
        public string ItemRevisionGUID { get; set; }
        public string LifeCycleStateTransitionGUID { get; set; }
        public string LifeCycleStateAfterGUID { get; set; }
        public string Note { get; set; }

        /// <summary>The stage the state after the change belongs to.</summary>
        public string LifeCycleStageGUID { get; set; }

        public string ItemGUID { get; set; }
    }
}
