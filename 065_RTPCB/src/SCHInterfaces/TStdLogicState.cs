namespace SCHInterfaces
{
    /// <summary> TStdLogicState </summary>
    public enum TStdLogicState : byte
    {
        /// <summary>  eStdLogicStateU (0) </summary>
        eStdLogicStateU = 0,
    }

    /// <summary> TStdLogicState Constants </summary>
    public static class TStdLogicStateConsts
    {
        /// <summary> TStdLogicState. First enum value </summary>
        public const TStdLogicState First = SCHInterfaces.TStdLogicState.eStdLogicStateU;
        /// <summary> TStdLogicState. Last enum value </summary>
        public const TStdLogicState Last = SCHInterfaces.TStdLogicState.eStdLogicStateU;
    }
}
