using RT_Workspace;

namespace EDP
{
    /// <summary>
    /// Calls on a design object given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class IDMObjectHelper
    {
        public static IParameter DM_Parameters(IDMObject dmObject, int argIndex) => dmObject.DM_Parameters(argIndex);

        public static IDocument DM_OwnerDocument(IDMObject dmObject) => dmObject.DM_OwnerDocument();
    }
}
