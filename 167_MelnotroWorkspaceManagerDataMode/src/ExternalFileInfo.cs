/*
 * Holds an external file name and the place it is used in. Both values are fixed at construction
 * and read back through the IExternalFileInfo accessors.
 */
using RT_ClientServerInterface;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class ExternalFileInfo : IExternalFileInfo
    {
        private string fFileName;
        private string fUsedIn;

        public ExternalFileInfo(string aFileName, string aUsedIn)
        {
            fFileName = aFileName;
            fUsedIn = aUsedIn;
        }

        public string FileName()
        {
            return fFileName;
        }

        public string UsedIn()
        {
            return fUsedIn;
        }
    }
}
