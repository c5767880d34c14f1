using System;
using System.Threading.Tasks;
using Workflow.EDA.Xml;

namespace Workflow.EDA
{
    /// <summary>
    /// Runs the EDA CLI's pre-save and save on the downloaded project's save file; the status the CLI
    /// writes ("success" or else an error with its message) gives the publish result.
    /// </summary>
    public class EdaPublishCliRunner
    {
        private const string SuccessStatus = "success";

        private readonly IEdaCliProvider edaCliProvider;
        private readonly IXmlUtils xmlUtils;

        public EdaPublishCliRunner(IEdaCliProvider edaCliProvider, IXmlUtils xmlUtils)
        {
            this.edaCliProvider = edaCliProvider;
            this.xmlUtils = xmlUtils;
        }

        public Task<EdaPublishResult> RunEda(string saveFile, string statusFile)
        {
            return Task.Run(() =>
            {
                IEdaCli cli = edaCliProvider.GetEdaCli();
                var args = new EdaCli.SaveCommandArgs { SaveFile = saveFile, StatusFile = statusFile };
                EDAStatusBaseType status = cli.PreSave(args);
                if (IsSuccess(status))
                    status = cli.Save(args);
                return IsSuccess(status)
                    ? new EdaPublishResult { Status = EdaPublishStatus.Success, Message = status.message }
                    : new EdaPublishResult { Status = EdaPublishStatus.Error, ErrorMessage = status?.message };
            });
        }

        private static bool IsSuccess(EDAStatusBaseType status) =>
            string.Equals(status?.status, SuccessStatus, StringComparison.OrdinalIgnoreCase);
    }
}
