using RT_VcsInterfaces;

namespace Melnotro.VersionControl.Contracts.Models.Notification
{
    /// <summary>
    /// A version-control notification: its code, the files it concerns (one a line), the second
    /// file list some codes carry and the managed project it belongs to.
    /// </summary>
    public class VcsNotification : IVCSNotification
    {
        private readonly int code;
        private readonly string fileNames;
        private readonly string fileNamesExt;
        private readonly string projectGuid;

        public VcsNotification(int code, string fileNames, string fileNamesExt, string projectGuid)
        {
            this.code = code;
            this.fileNames = fileNames;
            this.fileNamesExt = fileNamesExt;
            this.projectGuid = projectGuid;
        }

        public int GetCode() => code;

        public string GetFileNames() => fileNames;

        public string GetFileNamesExt() => fileNamesExt;

        public string GetVCSProjectGUID() => projectGuid;
    }
}
