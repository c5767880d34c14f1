/*
 * Forwards the general publish options shared by the PDF, multimedia and web publish adapters,
 * which derive from this class, to a wrapped PublishSettings object. Because it builds on
 * OutputMediumSettingsAdapter, the interface it serves combines those inherited members with the
 * flags, publish method and zoom level defined here. Every getter reads one property and every
 * setter writes one, without validation.
 */
using Melnotro.WorkspaceManager.UIAPIAdapter;
using WS_BasicDeclarations;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class PublishSettingsAdapter : OutputMediumSettingsAdapter, WS_Interfaces.IWSM_PublishSettings
    {
        public PublishSettingsAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject)
        {
        }

        /// <summary>
        /// Typed as PublishSettings. Derived adapters declare their own private AdaptedObject with
        /// a narrower type, and because each is private they do not collide.
        /// </summary>
        private PublishSettings AdaptedObject => GetAdaptedObject<PublishSettings>();


        #region WS_Interfaces.IWSM_PublishSettings Members

        public bool GetFitPCBPrintSizeToDoc()
        {
            return AdaptedObject.FitPCBPrintSizeToDoc;
        }
        public bool GetFitSCHPrintSizeToDoc()
        {
            return AdaptedObject.FitSCHPrintSizeToDoc;
        }
        public bool GetGenerateNetsInfo()
        {
            return AdaptedObject.GenerateNetsInfo;
        }
        public bool GetMarkNetLabels()
        {
            return AdaptedObject.MarkNetLabels;
        }
        public bool GetMarkPins()
        {
            return AdaptedObject.MarkPins;
        }
        public bool GetMarkPorts()
        {
            return AdaptedObject.MarkPorts;
        }
        public bool GetPromptOverwrite()
        {
            return AdaptedObject.PromptOverwrite;
        }
        /// <summary>
        /// The enum passes through unchanged in both directions, unlike the integer-cast FFmpeg
        /// values in the multimedia adapter.
        /// </summary>
        public TPublishMethod GetPublishMethod()
        {
            return AdaptedObject.PublishMethod;
        }
        public int GetZoomLevel()
        {
            return AdaptedObject.ZoomLevel;
        }

        public void SetFitPCBPrintSizeToDoc(bool argValue)
        {
            AdaptedObject.FitPCBPrintSizeToDoc = argValue;
        }
        public void SetFitSCHPrintSizeToDoc(bool argValue)
        {
            AdaptedObject.FitSCHPrintSizeToDoc = argValue;
        }
        public void SetGenerateNetsInfo(bool argValue)
        {
            AdaptedObject.GenerateNetsInfo = argValue;
        }
        public void SetMarkNetLabels(bool argValue)
        {
            AdaptedObject.MarkNetLabels = argValue;
        }
        public void SetMarkPins(bool argValue)
        {
            AdaptedObject.MarkPins = argValue;
        }
        public void SetMarkPorts(bool argValue)
        {
            AdaptedObject.MarkPorts = argValue;
        }
        public void SetPromptOverwrite(bool argValue)
        {
            AdaptedObject.PromptOverwrite = argValue;
        }
        public void SetPublishMethod(TPublishMethod argValue)
        {
            AdaptedObject.PublishMethod = argValue;
        }
        /// <summary>
        /// The zoom level is stored as given; no range is enforced here, so 0 or a negative value
        /// reaches the wrapped object unchanged.
        /// </summary>
        public void SetZoomLevel(int argValue)
        {
            AdaptedObject.ZoomLevel = argValue;
        }
        #endregion
    }
}
