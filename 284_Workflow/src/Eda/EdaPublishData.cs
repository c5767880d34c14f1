using System.Collections.Generic;
using Workflow.Util.Params;

namespace Workflow.EDA
{
    /// <summary>
    /// What the workflow asks to publish: its request and task, the managed project, the PLM instance,
    /// the publish template and the vault items (none: an initialization).
    /// </summary>
    public class EdaPublishData
    {
        public string RequestId { get; set; }

        public string TaskId { get; set; }

        public string ProjectId { get; set; }

        public string PlmInstanceId { get; set; }

        public string TemplateId { get; set; }

        public List<string> Items { get; set; } = new List<string>();

        public static EdaPublishData BuildFromParameters(ParametersHelper parameters)
        {
            return new EdaPublishData
            {
                RequestId = parameters.GetRequiredStringParameter("RequestId"),
                TaskId = parameters.GetRequiredStringParameter("TaskId"),
                ProjectId = parameters.GetRequiredStringParameter("ProjectId"),
                PlmInstanceId = parameters.GetOptionalStringParameter("PlmInstanceId"),
                TemplateId = parameters.GetOptionalStringParameter("TemplateId"),
                Items = parameters.GetRequiredListParameter("Items"),
            };
        }
    }
}
