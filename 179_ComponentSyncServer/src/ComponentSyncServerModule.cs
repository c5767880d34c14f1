using System.Runtime.InteropServices;
using ComponentSync.Server.ServerDocument;
using DXP;
using RT_ClientServerInterface;

namespace ComponentSync.Server
{
    /// <summary>
    /// The component sync plug-in's server module: it makes the synchronization documents, of
    /// components (CmpSync) and of parts (PrtSync), for the client that the host exported.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ComponentSyncServerModule : ServerModule
    {
        public ComponentSyncServerModule() : base(Constants.ServerName)
        {
        }

        protected override IServerDocument NewDocumentInstance(string kind, string fileName)
        {
            if (kind != Constants.ComponentSyncDocumentKind && kind != Constants.PartSyncDocumentKind)
            {
                return null;
            }

            var document = new ComponentSyncServerDocument(this, kind, fileName);
            document.Initialize();
            return document;
        }
    }
}
