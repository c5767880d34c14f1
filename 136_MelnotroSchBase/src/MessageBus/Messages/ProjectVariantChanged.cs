using System;

namespace Melnotro.Sch.Base.MessageBus.Messages
{
    /// <summary>
    /// Sent when a project's current variant has changed (138's project container, on loading its
    /// variants), with the project file and the variant's unique id and description.
    /// </summary>
    public class ProjectVariantChanged : EventArgs
    {
        public string ProjectFilePath { get; }

        public string VariantUniqueId { get; }

        public string VariantDescription { get; }

        public ProjectVariantChanged(string projectFilePath, string variantUniqueId, string variantDescription)
        {
            ProjectFilePath = projectFilePath;
            VariantUniqueId = variantUniqueId;
            VariantDescription = variantDescription;
        }

        public static void Trigger(object sender, string projectFilePath, string variantUniqueId, string variantDescription)
        {
            MessageBus<ProjectVariantChanged>.Instance.SendMessage(sender, new ProjectVariantChanged(projectFilePath, variantUniqueId, variantDescription));
        }
    }
}
