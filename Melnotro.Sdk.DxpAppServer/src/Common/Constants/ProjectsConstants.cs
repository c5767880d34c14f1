namespace Melnotro.Sdk.DxpAppServer.Common.Constants
{
    /// <summary>The projects service's names of a new project's checked values and of their faults.</summary>
    public static class ProjectsConstants
    {
        public const string Hrid = "HRID";
        public const string RepositoryGuid = "REPOSITORYGUID";
        public const string RepositoryPath = "REPOSITORYPATH";
        public const string VaultFolderPathParam = "VAULTFOLDERPATH";

        public static class Validation
        {
            public const string AlreadyExists = "AlreadyExists";
            public const string IncorrectValue = "IncorrectValue";
        }
    }
}
