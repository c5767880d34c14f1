/*
 * Maps the PDF-specific publish options of a PublishPDFSettings object onto
 * IWSM_PublishPDFSettings, adding them to the general publish settings from
 * PublishSettingsAdapter. Getters and setters match the wrapped object's properties one to one.
 * The PDF version and PDF/A compliance enums pass through without conversion.
 */
using Melnotro.WorkspaceManager.UIAPIAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class PublishPDFSettingsAdapter : PublishSettingsAdapter, WS_Interfaces.IWSM_PublishPDFSettings
    {
        public PublishPDFSettingsAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject)
        {
        }

        private PublishPDFSettings AdaptedObject => GetAdaptedObject<PublishPDFSettings>();


        #region WS_Interfaces.IWSM_PublishPDFSettings Members

        /// <summary>
        /// This is the only member here without a matching setter; the adapter hands back whatever
        /// the property returns.
        /// </summary>
        public RT_CommonInterfaces.IStrings ComponentParametersExclusions()
        {
            return AdaptedObject.ComponentParametersExclusions;
        }

        public bool GetGenerateTOC()
        {
            return AdaptedObject.GenerateTOC;
        }

        public bool GetGlobalBookmarks()
        {
            return AdaptedObject.GlobalBookmarks;
        }

        public WS_Interfaces.TPDFACompliance GetPDFACompliance()
        {
            return AdaptedObject.PDFACompliance;
        }

        public WS_Interfaces.TPDFVersion GetPDFVersion()
        {
            return AdaptedObject.PDFVersion;
        }

        /// <summary>
        /// ShowComponentParameters is a flag separate from the exclusion list; the adapter does not
        /// link the two.
        /// </summary>
        public bool GetShowComponentParameters()
        {
            return AdaptedObject.ShowComponentParameters;
        }

        public void SetGenerateTOC(bool argValue)
        {
            AdaptedObject.GenerateTOC = argValue;
        }

        public void SetGlobalBookmarks(bool argValue)
        {
            AdaptedObject.GlobalBookmarks = argValue;
        }

        public void SetPDFACompliance(WS_Interfaces.TPDFACompliance argValue)
        {
            AdaptedObject.PDFACompliance = argValue;
        }

        public void SetPDFVersion(WS_Interfaces.TPDFVersion argValue)
        {
            AdaptedObject.PDFVersion = argValue;
        }

        public void SetShowComponentParameters(bool argValue)
        {
            AdaptedObject.ShowComponentParameters = argValue;
        }
        #endregion
    }
}
