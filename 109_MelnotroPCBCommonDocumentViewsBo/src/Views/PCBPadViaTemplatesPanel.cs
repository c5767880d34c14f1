using DXP;
using RT_ClientServerInterface;

namespace Melnotro.PCB.Common.DocumentViews.Views
{
    /// <summary>
    /// The pad/via templates panel of a board document (code only; the first commit held neither
    /// its layout nor its logic): it keeps the document and the PCB server module it was made for.
    /// </summary>
    public class PCBPadViaTemplatesPanel : PcbCommonPanelBase
    {
        public PCBPadViaTemplatesPanel(ServerDocumentReference documentReference, IServerModule pcbServerModule)
        {
            DocumentReference = documentReference;
            PcbServerModule = pcbServerModule;
        }

        public ServerDocumentReference DocumentReference { get; }

        public IServerModule PcbServerModule { get; }
    }
}
