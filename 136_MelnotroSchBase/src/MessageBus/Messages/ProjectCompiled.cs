using System;

namespace Melnotro.Sch.Base.MessageBus.Messages
{
    /// <summary>
    /// Sent when a project has been compiled, with the project file's path.
    /// </summary>
    public class ProjectCompiled : EventArgs
    {
        public string ProjectFilePath { get; }

        public ProjectCompiled(string projectFilePath)
        {
            ProjectFilePath = projectFilePath;
        }

        public static void Trigger(object sender, string projectFilePath)
        {
            MessageBus<ProjectCompiled>.Instance.SendMessage(sender, new ProjectCompiled(projectFilePath));
        }
    }
}
