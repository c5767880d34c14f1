/*
 * Kind of workspace connection. Cloud, the first member, is the default zero value.
 */
namespace Melnotro.CollaborationPanel.Common
{
    public enum WorkspaceConnectionType
    {
        Cloud,
        Afs,
        Custom
    }
}
