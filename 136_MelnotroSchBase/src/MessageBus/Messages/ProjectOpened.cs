using System;

namespace Melnotro.Sch.Base.MessageBus.Messages
{
    /// <summary>
    /// Sent when a project has been opened (loaded by its watcher), with the project's id.
    /// </summary>
    public class ProjectOpened : EventArgs
    {
        public string ProjectId { get; }

        public ProjectOpened(string projectId)
        {
            ProjectId = projectId;
        }

        public static void Trigger(object sender, string projectId)
        {
            MessageBus<ProjectOpened>.Instance.SendMessage(sender, new ProjectOpened(projectId));
        }
    }
}
