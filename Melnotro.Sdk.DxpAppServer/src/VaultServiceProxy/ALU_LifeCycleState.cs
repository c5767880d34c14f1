namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    /// <summary>
    /// A lifecycle state; its text colour is hexadecimal text ("FF0000").
    /// </summary>
    public class ALU_LifeCycleState : ALU_Object
    {
        public string TextColor { get; set; }

        /// <summary>Whether revisions in this state may be used (placed) in designs.</summary>
        public bool IsApplicable { get; set; }

        /// <summary>True for the state a new revision starts in (planned).</summary>
        public bool IsInitialState { get; set; }
    }
}
