/*
 * Adapts WebDAV web publish settings to IWSM_PublishWebSettingsForWebDAV. CreateAdaptee supplies a
 * PublishWebSettingsForWebDAV, so the inherited Clone keeps the WebDAV type. The three values are
 * read and written on the wrapped object's F-prefixed members.
 */
using Melnotro.WorkspaceManager.UIAPIAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class PublishWebSettingsForWebDAVAdapter : PublishWebSettingsAdapter, WS_Interfaces.IWSM_PublishWebSettingsForWebDAV
    {
        public PublishWebSettingsForWebDAVAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject)
        {
        }

        private PublishWebSettingsForWebDAV AdaptedObject => GetAdaptedObject<PublishWebSettingsForWebDAV>();

        protected override PublishWebSettings CreateAdaptee(Connective project, Connective aOwnerOutputMedium)
        {
            return new PublishWebSettingsForWebDAV(project, aOwnerOutputMedium);
        }


        #region WS_Interfaces.IWSM_PublishWebSettingsForWebDAV Members
        public string GetPassword()
        {
            return AdaptedObject.FPassword;
        }

        public string GetUrl()
        {
            return AdaptedObject.FUrl;
        }

        /// <summary>
        /// The interface spells it UserName while the wrapped member is FUsername; this getter and
        /// SetUserName both use FUsername.
        /// </summary>
        public string GetUserName()
        {
            return AdaptedObject.FUsername;
        }

        public void SetPassword(string argValue)
        {
            AdaptedObject.FPassword = DXP.StringUtils.Unnull(argValue);
        }

        /// <summary>
        /// The URL is stored as given after Unnull; no format check is made here.
        /// </summary>
        public void SetUrl(string argValue)
        {
            AdaptedObject.FUrl = DXP.StringUtils.Unnull(argValue);
        }

        public void SetUserName(string argValue)
        {
            AdaptedObject.FUsername = DXP.StringUtils.Unnull(argValue);
        }
        #endregion
    }
}
