/*
 * Holds string constants that name the four configuration types found in a project file and the
 * seven system stage names used for a release.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
    internal static class ProjectReleaseConsts
    {
        // Configurations present in project file.
        public const string ConfigurationTypeSource = "Source";
        public const string ConfigurationTypeFabrication = "Fabrication";
        public const string ConfigurationTypeAssembly = "Assembly";
        public const string ConfigurationTypeCustom = "Custom";
        
        /// <summary>
        /// Every stage name is a dotted string under the shared prefix Stage.Sys. These are const
        /// fields, so their values are copied into calling assemblies at compile time, and changing
        /// one means rebuilding those callers.
        /// </summary>
        public const string SystemStageNameConfigure = "Stage.Sys.Configure";
        public const string SystemStageNameCheck = "Stage.Sys.Check";
        public const string SystemStageNameValidate = "Stage.Sys.Validate";
        public const string SystemStageNameGenerate = "Stage.Sys.Generate";
        public const string SystemStageNameReview = "Stage.Sys.Review";
        public const string SystemStageNameRelease = "Stage.Sys.Release";
        public const string SystemStageNameFinish = "Stage.Sys.Finish";
    }
}
