using System;

namespace Melnotro.Sch.Base.MessageBus.Messages
{
    /// <summary>
    /// Sent when a project file has been renamed, with its old and new paths.
    /// </summary>
    public class ProjectRenamed : EventArgs
    {
        public string OldProjectFilePath { get; }

        public string NewProjectFilePath { get; }

        public ProjectRenamed(string oldProjectFilePath, string newProjectFilePath)
        {
            OldProjectFilePath = oldProjectFilePath;
            NewProjectFilePath = newProjectFilePath;
        }

        public static void Trigger(object sender, string oldProjectFilePath, string newProjectFilePath)
        {
            MessageBus<ProjectRenamed>.Instance.SendMessage(sender, new ProjectRenamed(oldProjectFilePath, newProjectFilePath));
        }
    }
}
