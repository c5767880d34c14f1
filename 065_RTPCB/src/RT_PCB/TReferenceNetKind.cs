namespace RT_PCB
{
    /// <summary>
    /// Values 0 and 1 decide whether the reference names a single net or a net class.
    /// </summary>
    public enum TReferenceNetKind : byte
    {
        eReferenceNetKind_Net,
        eReferenceNetKind_NetClass,
    }

    /// <summary>
    /// First and Last bracket 0 to 1 for range checks.
    /// </summary>
    public static class TReferenceNetKindConsts
    {
        public const TReferenceNetKind First = TReferenceNetKind.eReferenceNetKind_Net;
        public const TReferenceNetKind Last = TReferenceNetKind.eReferenceNetKind_NetClass;
    }
}
