/*
 * Wraps an UploadPublisher as IUploadPublisher, forwarding its connection-parameter check and its
 * last error message.
 */
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using Melnotro;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class UploadPublisherAdapter : BaseAdapter,WS_Interfaces.IUploadPublisher
    {
        public UploadPublisherAdapter(AbstractObject aAdaptedObject):base(aAdaptedObject) {}

        private UploadPublisher AdaptedObject => GetAdaptedObject<UploadPublisher>();

        public bool ConnectionParamsOK()
        {
            return AdaptedObject.ConnectionParamsOK();
        }

        public string GetLastErrorMessage()
        {
            return AdaptedObject.GetLastErrorMessage();
        }
    }
}
