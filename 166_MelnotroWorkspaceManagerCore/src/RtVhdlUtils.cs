/*
 * Turns a constraint file path into a capability string of the form "Constraint:<name without
 * extension>", with spaces replaced by underscores. The string is added to the capability list
 * only for files whose extension is .Constraint.
 */
using System.IO;
using DXP;

namespace Melnotro.WorkspaceManager.Core
{
    public static class RtVhdlUtils
    {
        public static bool GetCapabilitiesForConstraint(string documentPath, RT_Workspace.ICapabilityList capabilities)
        {
            if (!StringUtils.SameText(Path.GetExtension(documentPath), ".Constraint"))
            {
                return false;
            }

            capabilities.AddFromString(GetCapabilityForConstraint(Path.GetFileName(documentPath)));
            return true;
        }

        public static string GetCapabilityForConstraint(string constraintFilename)
        {
            if (string.IsNullOrEmpty(constraintFilename))
            {
                return string.Empty;
            }

            // Example: "My Pins.Constraint" becomes "Constraint:My Pins" and then
            // "Constraint:My_Pins". The prefix has no spaces, so the replacement changes only the
            // file name part.
            var constraint = "Constraint:" + Path.ChangeExtension(constraintFilename, null);
            return constraint.Replace(" ", "_");
        }
    }
}
