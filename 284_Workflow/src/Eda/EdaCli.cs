using System;

namespace Workflow.EDA
{
    /// <summary>
    /// Success starts at 1, so a zero value is not a defined member.
    /// </summary>
    public enum EdaPublishStatus
    {
        Success = 1,
        Error,
        Cancel
    }

    public interface IEdaCli
    {
        Xml.EDAPreSaveStatusType PreSave(EdaCli.SaveCommandArgs commandArgs);
        Xml.EDAPreSaveAsStatusType PreSaveSaveAs2(EdaCli.SaveCommandArgs commandArgs);
        Xml.EDASaveStatusType Save(EdaCli.SaveCommandArgs commandArgs);
        Xml.EDASaveAsStatusType SaveAs2(EdaCli.SaveCommandArgs commandArgs);
    }

    public interface IEdaCliProvider
    {
        IEdaCli GetEdaCli();
    }

    public interface IFileUtils
    {
        /// <summary>
        /// Waits for a file, up to retryCount attempts bounded by the given timeout.
        /// </summary>
        bool WaitForFile(string fileUri, int retryCount, TimeSpan timeout);
        bool FileExists(string fileUri);
    }

    public interface IPublishCompletedHandler
    {
        void Handle(EdaPublishData publishData, EdaPublishResult result);
    }

    public interface IXmlUtils
    {
        TReturn DeserializeXmlFile<TReturn>(string file);
    }
}
