namespace RT_PCB
{
    /// <summary>
    /// Values 0 and 1 decide whether the reference names a single net or a net class.
    /// </summary>
    public enum TReferenceNetKind : byte
    {
        eReferenceNetKind_Net,
        eReferenceNetKind_NetClass,

        // Values 182's files read under the names of another version.
        kReferenceNetKind_Net,
        kReferenceNetKind_NetClass,
        eGnetRef,
        eRnetRef,

        // Names 181 reads: aliases of the kinds they name, then kinds of its own at the end.
        eReferenceNetKind_NotDefined = 6
    }

    /// <summary>
    /// First and Last bracket the values for range checks.
    /// </summary>
    public static class TReferenceNetKindConsts
    {
        public const TReferenceNetKind First = TReferenceNetKind.eReferenceNetKind_Net;
        public const TReferenceNetKind Last = TReferenceNetKind.eReferenceNetKind_NotDefined;
    }
}
