/*
 * Builds a display label for a workspace definition and keeps its bare name.
 */
using Melnotro.Designer.Mechatronic.Contracts;

namespace Melnotro.Designer.Mechatronic.UI2.ViewModels
{
    public class SelectedWorkspaceDataItemVM
    {
        public string Name { get; private set; }

        public string WorkspaceName { get; private set; }

        public SelectedWorkspaceDataItemVM(IWorkspaceDefinition ws_def)
        {
            // Example: name Main, location Lab and creator X give "Main @ Lab by X".
            Name = string.Format("{0} @ {1} by {2}", ws_def.Name, ws_def.LocationName, ws_def.Creator);
            WorkspaceName = ws_def.Name;
        }
    }
}
