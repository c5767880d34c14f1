using RT_VCSFileNames;

namespace Melnotro.VersionControl.Contracts.Models
{
    /// <summary>
    /// The files the user chose to add or commit, the comment, and what to do after the commit.
    /// </summary>
    public class VcsAddFilesData
    {
        public VcsAddFilesData(IVcsFileNames files, string comment, bool keepCheckedOut)
        {
            Files = files;
            Comment = comment;
            KeepCheckedOut = keepCheckedOut;
        }

        public IVcsFileNames Files { get; }

        public string Comment { get; }

        public bool KeepCheckedOut { get; }

        public bool Push { get; set; }

        public bool Commit { get; set; }
    }
}
