using Melnotro.Designer.Mechatronic.Contracts;

namespace Melnotro.Designer.Mechatronic.Platform
{
    /// <summary>
    /// Reads a project file (INI text) for the entries of its documents: each [Document...]
    /// section as its keys and values (DocumentPath, DocumentUniqueId, ProjectName,
    /// ManagedProjectGUID ...). (In no file; written from the multi-board exporter's calls.)
    /// </summary>
    internal static class PrjFileUtils
    {
        public static List<Dictionary<string, string>> ReadProjectDocumentInfos(string projectFilePath, IErrorHandlingService errorHandlingService)
        {
            var result = new List<Dictionary<string, string>>();
            if (string.IsNullOrEmpty(projectFilePath) || !File.Exists(projectFilePath))
            {
                errorHandlingService?.LogWarning("Cannot read the project file " + projectFilePath);
                return result;
            }

            Dictionary<string, string> section = null;
            foreach (var rawLine in File.ReadAllLines(projectFilePath))
            {
                var line = rawLine.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    section = line.StartsWith("[Document", StringComparison.OrdinalIgnoreCase) ? new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) : null;
                    if (section != null)
                    {
                        result.Add(section);
                    }

                    continue;
                }

                var separator = line.IndexOf('=');
                if (section != null && separator > 0)
                {
                    section[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim();
                }
            }

            return result;
        }
    }
}
