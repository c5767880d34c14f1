/*
 * Runs an outside save tool as a child process and reads back the XML status it writes. Each of
 * IEdaCli's four calls maps to one command word. Run starts the tool through a process wrapper,
 * waits for it, then deserializes the status file into the matching status type. EdaCliProvider
 * wires concrete process and XML helpers into a new EdaCli.
 */
using System;

namespace Workflow.EDA
{
    /// <summary>
    /// Numbering starts at 1, so default(EdaPublishStatus), which is 0, matches no member.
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

    public interface IPublishCompletedHandler
    {
        void Handle(EdaPublishData publishData, EdaPublishResult result);
    }


    /// <summary>
    /// The PLM's command-line save tool (its EDA CLI, an outside program): each call runs it with the
    /// command, the save file and the status file, and reads the status it writes.
    /// </summary>
    public class EdaCli : IEdaCli
    {
        public class SaveCommandArgs
        {
            public string SaveFile { get; set; }

            public string StatusFile { get; set; }
        }

        private readonly string cliPath;
        private readonly Wrappers.IProcessWrapperFactory processWrapperFactory;
        private readonly IXmlUtils xmlUtils;

        public EdaCli(string cliPath, Wrappers.IProcessWrapperFactory processWrapperFactory, IXmlUtils xmlUtils)
        {
            this.cliPath = cliPath;
            this.processWrapperFactory = processWrapperFactory;
            this.xmlUtils = xmlUtils;
        }

        public Xml.EDAPreSaveStatusType PreSave(SaveCommandArgs commandArgs) => Run<Xml.EDAPreSaveStatusType>("presave", commandArgs);

        public Xml.EDAPreSaveAsStatusType PreSaveSaveAs2(SaveCommandArgs commandArgs) => Run<Xml.EDAPreSaveAsStatusType>("presavesaveas2", commandArgs);

        public Xml.EDASaveStatusType Save(SaveCommandArgs commandArgs) => Run<Xml.EDASaveStatusType>("save", commandArgs);

        public Xml.EDASaveAsStatusType SaveAs2(SaveCommandArgs commandArgs) => Run<Xml.EDASaveAsStatusType>("saveas2", commandArgs);

        private TStatus Run<TStatus>(string command, SaveCommandArgs commandArgs)
        {
            // Command save with files a.xml and b.xml gives -save -in="a.xml" -out="b.xml"; the
            // quotes keep paths with spaces whole.
            var startInfo = new System.Diagnostics.ProcessStartInfo(cliPath,
                $"-{command} -in=\"{commandArgs.SaveFile}\" -out=\"{commandArgs.StatusFile}\"") { UseShellExecute = false };
            using (var process = processWrapperFactory.GetProcessWrapper(startInfo))
            {
                process.Start();
                // Blocks the calling thread until the tool exits, with no time limit.
                process.WaitForExit();
                // A non-zero exit throws before the status file is read, so a failed run returns
                // no status.
                if (process.GetExitCode() != 0)
                    throw new InvalidOperationException($"{command} ended with exit code {process.GetExitCode()}");
            }
            return xmlUtils.DeserializeXmlFile<TStatus>(commandArgs.StatusFile);
        }
    }

    /// <summary>
    /// Finds the EDA CLI named by the TC_EDA_CLI environment variable, else tcedacli in the PATH.
    /// </summary>
    public class EdaCliProvider : IEdaCliProvider
    {
        /// <summary>
        /// Builds a new EdaCli and new helpers on every call, so the environment variable is read
        /// each time.
        /// </summary>
        public IEdaCli GetEdaCli() =>
            new EdaCli(Environment.GetEnvironmentVariable("TC_EDA_CLI") ?? "tcedacli", new Wrappers.ProcessWrapperFactory(), new XmlUtils());
    }
}
