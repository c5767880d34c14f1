/*
 * A message carrying a project's file path and its changed options. Trigger builds one and sends
 * it, with the given sender, through the shared MessageBus instance for this message type.
 */
using System;
using Melnotro.Sch.Base.MessageBus;
using Melnotro.Sch.Data.Project;

namespace Melnotro.Sch.Core.Messages
{
    public class ProjectOptionsChanged : EventArgs
    {
        public string ProjectFilePath { get; }

        public Data.Project.Project.ProjectOptions ProjectOptions { get; }

        public ProjectOptionsChanged(string projectFilePath, Data.Project.Project.ProjectOptions options)
        {
            ProjectFilePath = projectFilePath;
            ProjectOptions = options;
        }

        public static void Trigger(object sender, string projectFilePath, Data.Project.Project.ProjectOptions options)
        {
            MessageBus<ProjectOptionsChanged>.Instance.SendMessage(sender, new ProjectOptionsChanged(projectFilePath, options));
        }
    }
}
