using System;

namespace Melnotro.Sch.Base.MessageBus.Messages
{
    /// <summary>
    /// Sent when a project has been closed, with the project's id and file path.
    /// </summary>
    public class ProjectClosed : EventArgs
    {
        public string ProjectId { get; }

        public string ProjectFilePath { get; }

        public ProjectClosed(string projectId, string projectFilePath)
        {
            ProjectId = projectId;
            ProjectFilePath = projectFilePath;
        }

        public static void Trigger(object sender, string projectId, string projectFilePath)
        {
            MessageBus<ProjectClosed>.Instance.SendMessage(sender, new ProjectClosed(projectId, projectFilePath));
        }
    }
}
