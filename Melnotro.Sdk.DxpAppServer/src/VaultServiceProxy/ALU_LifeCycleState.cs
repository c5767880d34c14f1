namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    /// <summary>
    /// A lifecycle state; its text colour is hexadecimal text ("FF0000").
    /// </summary>
    public class ALU_LifeCycleState : ALU_Object
    {
        public string TextColor { get; set; }
        public string Description { get; set; }
        /// <summary>The state's position in its lifecycle.</summary>
        public int StateIndex { get; set; }
        public string LifeCycleStageGUID { get; set; }
        public string LifeCycleDefinitionGUID { get; set; }
        /// <summary>The state's colour, hexadecimal text as TextColor.</summary>
        public string Color { get; set; }
        public bool IsVisible { get; set; }

        /// <summary>Whether revisions in this state may be used (placed) in designs.</summary>
        public bool IsApplicable { get; set; }

        /// <summary>True for the state a new revision starts in (planned).</summary>
        public bool IsInitialState { get; set; }
    }
}
