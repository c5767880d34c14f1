/*
 * Adapts a Publisher to RT_Workspace.IPublisher, forwarding page, PDF object and U3D appends to
 * the wrapped object and returning its boolean results.
 */
using System;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class PublisherAdapter : BaseAdapter, RT_Workspace.IPublisher
    {
        public PublisherAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject) {
        }

        private Publisher AdaptedObject => GetAdaptedObject<Publisher>();

        public bool AppendPage(nint argMetafileHandle, int argPageNumber, int argPageCount, string argSubtitle, RT_Workspace.TPublisherPageFlags argFlags)
        {
			// The raw metafile handle is wrapped into an IMetafile by the Delphi object factory
			// before the call, and the local reference is cleared afterwards.
			DelphiObjects_Interfaces.IMetafile metafile = Core.DelphiServiceConcentrator.Instance.DelphiObjectFactory().CreateMetafile(argMetafileHandle);
			bool result = AdaptedObject.AppendPage(metafile, argPageNumber, argPageCount, argSubtitle, argFlags);
			metafile = null;
			return result;
        }
#pragma warning disable CS0618
        public bool AppendPDFObject(string argObjFile)
        {
			return AdaptedObject.AppendPDFObject(argObjFile);
		}
#pragma warning restore CS0618

        public bool AppendU3D(RT_Workspace.IU3DModelPage argModelPage)
        {
			return AdaptedObject.AppendU3D(argModelPage);
		}
    }
}
