using System.Collections.Generic;

namespace Melnotro.VersionControl.Contracts.Interfaces
{
    /// <summary>
    /// Reads a version-control command's parameter string (key=value pairs split by '|').
    /// </summary>
    public interface IParameterParser
    {
        /// <summary>
        /// The command and the files, project and options it runs on; null when version control is
        /// off.
        /// </summary>
        IVcsCommandData GetVcsCommandData(string parameters);
        IVcsCommandData GetVcsAddProjectCommandData(string parameters);
        bool TryGetParameterValue(string parameters, string parameterKey, out string parameterValue);
        IDictionary<string, string> ParseUrlParameters(string parametersStr);
    }
}
