namespace Melnotro.Dxp.Classes
{
    /// <summary>
    /// The host's project kinds as the panels compare them: every project kind ends with
    /// <see cref="Project"/> (PCBPROJECT, FPGAPROJECT ...).
    /// </summary>
    public static class ProjectKinds
    {
        public const string Project = "PROJECT";

        public const string PROJECTGROUP = EDP_Constants.Consts.cDocKind_ProjectGroup;

        public const string SVNDATABASELIB = EDP_Constants.Consts.cDocKind_SVNDatabaseLib;

        public const string Solution = EDP_Constants.Consts.cDocKind_Solution;
    }
}
