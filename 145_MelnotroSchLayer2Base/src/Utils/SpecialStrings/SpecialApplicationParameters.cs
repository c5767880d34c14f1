/*
 * Resolves application-level special strings: a build number looked up once and then cached for
 * the whole process, and other named values taken from a project resolver.
 */
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Application;

namespace Melnotro.Sch.Layer2Base.Utils.SpecialStrings
{
    /// <summary>
    /// Offers a class to calculate the special application parameters overrides.
    /// </summary>
    public static class SpecialApplicationParameters
    {
        /// <summary>
        /// Shared by every caller; null means not looked up yet, and any non-null value, even
        /// empty, is returned on later calls without reading again.
        /// </summary>
        private static string applicationBuildNumber;

        /// <summary>
        /// Obtain a (cached) application build number.
        /// </summary>
        /// <param name="resolver">Project resolver instance.</param>
        public static string GetApplicationBuildNumber(ProjectSpecialStringResolver resolver)
        {
            if (applicationBuildNumber == null)
            {
                // The "FullBuild" preference takes priority; the resolver's
                // Application_BuildNumber is used only when that preference is null or empty.
                applicationBuildNumber = new PrefFolderFileReader().GetPreference(PrefFolderFileSection.ePreferenceLocation, "FullBuild");

                if (string.IsNullOrEmpty(applicationBuildNumber) && resolver.TryGet("Application_BuildNumber", out string versionResolvedString))
                {
                    applicationBuildNumber = versionResolvedString;
                }
            }

            return applicationBuildNumber;
        }

        public static string GetEDMSpecialStringValue(string parameterName, ProjectSpecialStringResolver resolver)
        {
            if (!string.IsNullOrEmpty(parameterName) && resolver.TryGet(parameterName, out string resultValue))
            {
                return resultValue;
            }

            // An empty or unresolved name yields a marker text, e.g. "Foo" gives "Foo not
            // interpreted".
            return parameterName + " not interpreted";
        }
    }
}
