/*
 * String constants for parameter keys. Each value is its constant's name with a lower-case first
 * letter, such as "id" or "managedProjectGUID". Several differ only by case from keys in
 * Parameters, such as "Id", so a case-sensitive lookup treats them as distinct.
 */
namespace Workflow
{
    internal static class ADParam
    {
        public const string Id = "id";

        public const string ProjectFileName = "projectFileName";

        public const string ManagedProjectGUID = "managedProjectGUID";

        public const string DefaultProjectLocation = "defaultProjectLocation";

        public const string ConfigGUID = "configGUID";

        public const string TemplateGUID = "templateGUID";

        public const string AdTheme = "adTheme";

        public const string ProjectRepositoryPath = "projectRepositoryPath";

        public const string ExternalRepositoryPath = "externalRepositoryPath";

        public const string Owner = "owner";

        public const string Path = "path";

        public const string Filename = "filename";

        public const string Openable = "openable";
    }
}
