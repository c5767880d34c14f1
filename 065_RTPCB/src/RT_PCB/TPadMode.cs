namespace RT_PCB
{
    /// <summary>
    /// Simple is 0; local stack is 1 and external stack is 2.
    /// </summary>
    public enum TPadMode : byte
    {
        ePadMode_Simple,
        ePadMode_LocalStack,
        ePadMode_ExternalStack
    }
    public static class TPadModeConsts
    {
        public const TPadMode First = TPadMode.ePadMode_Simple;
        public const TPadMode Last = TPadMode.ePadMode_ExternalStack;
    }
}
