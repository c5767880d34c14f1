/*
 * Lists the file subject values, with First and Last constants for range checks.
 */
namespace RT_GerberOutputs
{
    /// <summary>
    /// fsNone is value 0 and so is what an uninitialized TFileSubject field holds. fsOther is value
    /// 6.
    /// </summary>
    public enum TFileSubject
    {
        fsNone,
        fsAutoDetect,
        fsSinglePCB,
        fsArray,
        fsProductionPanel,
        fsCoupon,
        fsOther
    }

    /// <summary>
    /// A loop from First to Last covers all seven members. Any addition past fsOther must also move
    /// Last.
    /// </summary>
    public static class TFileSubjectConsts
    {
        public const TFileSubject First = TFileSubject.fsNone;

        public const TFileSubject Last = TFileSubject.fsOther;
    }
}
