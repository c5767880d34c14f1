using System.Collections.Generic;

namespace VaultExplorer.Common.Utils
{
    /// <summary>
    /// A vault parameter's name as the folder grids name its column: the revision's own parameters
    /// have columns of their own names (the folder's path, the lifecycle state, the release note);
    /// any other parameter's column has the parameter's name.
    /// </summary>
    public static class ParameterNameConverter
    {
        private static readonly Dictionary<string, string> columnByParameter = new Dictionary<string, string>
        {
            { "FolderFullPath", "Folder" },
            { "LifeCycle", "State" },
            { "ReleaseNote", "ReleaseNotes" },
        };

        public static string ConvertParameterToColumnName(string parameterName) =>
            parameterName != null && columnByParameter.TryGetValue(parameterName, out var columnName) ? columnName : parameterName;
    }
}
