/*
 * A plain pair of an interface handle and a document's full path, both settable after
 * construction.
 */
using System;
using RT_ClientServerInterface;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class DocumentRecord
    {
        public int IntfHandle { get; set; }
        public String FullPath { get; set; }

        public DocumentRecord(int aIntfHandle, String aFullPath)
        {
            IntfHandle = aIntfHandle;
            FullPath = aFullPath;
        }
    }
}
