/*
 * Parameter names for the revert-to-revision command URL: the project GUID and the VCS revision.
 */
namespace Melnotro.VersionControl.DomainServices.Constants
{
    public static class VcsCommandDefinitions
    {
        public static class Parameters
        {
            public const string RevertToRevisionUrlProjectGUID = "ProjectGUID";
            public const string RevertToRevisionUrlVcsRevision = "VcsRevision";
        }
    }
}
