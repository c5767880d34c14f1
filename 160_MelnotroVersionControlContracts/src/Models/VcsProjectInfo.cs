using Melnotro.VersionControl.Contracts.Interfaces.Models;

namespace Melnotro.VersionControl.Contracts.Models
{
    /// <summary>
    /// A project file and the folder it stands in.
    /// </summary>
    public class VcsProjectInfo : IVcsProjectInfo
    {
        public string ProjectFullPath { get; set; }

        public string ProjectFolder { get; set; }
    }
}
