/*
 * Document scopes as byte values 0 to 4 in declaration order. First and Last bound that range, so
 * a member added after the end needs Last moved.
 */
namespace rt_basic
{
    public enum TChosenDocumentScope : byte
    {
        eScope_None,
        eScope_SingleDocument,
        eScope_ProjectDocuments,
        eScope_OpenDocuments,
        /// <summary>
        /// Keeps a different prefix from the others but is still value 4 and the Last bound.
        /// </summary>
        cChosenDocumentScope_ProjectAndUnassociatedOpen
    }
    public static class TChosenDocumentScopeConsts
    {
        public const TChosenDocumentScope First = TChosenDocumentScope.eScope_None;
        public const TChosenDocumentScope Last = TChosenDocumentScope.cChosenDocumentScope_ProjectAndUnassociatedOpen;
    }
}
