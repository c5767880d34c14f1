using System.Collections.Generic;
using Melnotro.Sdk.DxpAppServer.Projects;

namespace Melnotro.ProjectDialogs.UI.ViewModels.CreateDialog.Projects
{
    /// <summary>
    /// What the create dialog's categories share about the project being made: the server folder
    /// chosen for it and the ACL entries it is created with.
    /// </summary>
    public class CreateProjectModel
    {
        public string ServerFolder { get; set; } = string.Empty;

        public List<ACLObject> DefaultAcls { get; } = new List<ACLObject>();
    }
}
