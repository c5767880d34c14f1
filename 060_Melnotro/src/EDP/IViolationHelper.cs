using RT_Workspace;

namespace EDP
{
    /// <summary>
    /// Calls on a violation given as an argument.
    /// </summary>
    public static class IViolationHelper
    {
        public static RT_ClientServerInterface.TErrorLevel DM_ErrorLevel(IViolation violation) => violation.DM_ErrorLevel();

        public static TErrorKind DM_ErrorKind(IViolation violation) => violation.DM_ErrorKind();

        public static IDMObject DM_RelatedObjects(IViolation violation, int argIndex) => violation.DM_RelatedObjects(argIndex);
    }
}
