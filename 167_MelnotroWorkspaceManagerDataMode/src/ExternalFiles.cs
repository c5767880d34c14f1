/*
 * A growable list of external file records behind IExternalFiles.
 */
using System.Collections.Generic;
using RT_ClientServerInterface;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class ExternalFiles : IExternalFiles
    {
        private List<IExternalFileInfo> fList;

        /// <summary>
        /// The list is created on the first Add, so Count is zero before then. GetFileInfo needs at
        /// least one Add and an index below Count.
        /// </summary>
        public int Count()
        {
            return fList != null ? fList.Count : 0;
        }

        public IExternalFileInfo GetFileInfo(int argIndex)
        {
            return fList[argIndex];
        }

        public void Add(IExternalFileInfo aFileInfo)
        {
            if (fList == null)
                fList = new List<IExternalFileInfo>();
            fList.Add(aFileInfo);
        }
    }
}
