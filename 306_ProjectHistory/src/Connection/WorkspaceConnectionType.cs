/*
 * Kind of connection; the view model picks its login route from this value.
 */
namespace ProjectHistory.Connection
{
    public enum WorkspaceConnectionType
    {
        Cloud,
        Afs,
        Custom
    }
}
