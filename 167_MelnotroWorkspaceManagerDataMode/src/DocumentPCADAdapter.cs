/*
 * Extends the source-document adapter so that a PCAD document can hand out its IPCadPcbDesign
 * through IWSM_DocumentPCAD.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
    using rt_basic;
    using RT_CommonInterfaces;
    using RT_InterfaceListAdapter;
    using RT_Workspace;
    using WS_BasicDeclarations;
    using WS_Interfaces;

    internal class DocumentPCADAdapter : SourceDocumentAdapter, WS_Interfaces.IWSM_DocumentPCAD
    {
        public DocumentPCADAdapter(AbstractObject aAdaptedObject)
            : base(aAdaptedObject)
        {
        }

        private DocumentPCAD AdaptedObject => GetAdaptedObject<DocumentPCAD>();

        /// <summary>
        /// The design object is returned as DocumentPCAD produces it, with no conversion or
        /// caching.
        /// </summary>
        public rt_basic.IPCadPcbDesign GetIPCadPcbDesign()
        {
            return AdaptedObject.GetIPCadPcbDesign();
        }
    }
}
