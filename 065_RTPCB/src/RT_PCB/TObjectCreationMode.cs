namespace RT_PCB
{
    public enum TObjectCreationMode : byte
    {
        eCreate_Default,
        eCreate_GlobalCopy
    }
    public static class TObjectCreationModeConsts
    {
        public const TObjectCreationMode First = TObjectCreationMode.eCreate_Default;
        public const TObjectCreationMode Last = TObjectCreationMode.eCreate_GlobalCopy;
    }
}
