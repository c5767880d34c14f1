/*
 * Adapts FTP web publish settings to IWSM_PublishWebSettingsForFTP. CreateAdaptee lets the
 * inherited Clone produce a new PublishWebSettingsForFTP for the same project and owner medium.
 * The accessors read and write the F-prefixed members of the wrapped object directly. Every string
 * setter passes its value through DXP.StringUtils.Unnull.
 */
using Melnotro.WorkspaceManager.UIAPIAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class PublishWebSettingsForFTPAdapter : PublishWebSettingsAdapter, WS_Interfaces.IWSM_PublishWebSettingsForFTP
    {
        public PublishWebSettingsForFTPAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject)
        {
        }

        private PublishWebSettingsForFTP AdaptedObject => GetAdaptedObject<PublishWebSettingsForFTP>();

        /// <summary>
        /// Called by the inherited Clone; the type returned here decides which concrete settings
        /// class the clone has.
        /// </summary>
        protected override PublishWebSettings CreateAdaptee(Connective project, Connective aOwnerOutputMedium)
        {
            return new PublishWebSettingsForFTP(project, aOwnerOutputMedium);
        }


        #region WS_Interfaces.IWSM_PublishWebSettingsForFTP Members

        /// <summary>
        /// The HTTP URL is kept apart from the server name and output directory; the adapter does
        /// not derive one from another.
        /// </summary>
        public string GetHTTPUrl()
        {
            return AdaptedObject.FHTTPUrl;
        }

        public string GetOutputDirectory()
        {
            return AdaptedObject.FOutputDirectory;
        }

        public string GetPassword()
        {
            return AdaptedObject.FPassword;
        }

        public string GetServerName()
        {
            return AdaptedObject.FServerName;
        }

        public string GetUserName()
        {
            return AdaptedObject.FUserName;
        }

        public void SetHTTPUrl(string argValue)
        {
            AdaptedObject.FHTTPUrl = DXP.StringUtils.Unnull(argValue);
        }

        public void SetOutputDirectory(string argValue)
        {
            AdaptedObject.FOutputDirectory = DXP.StringUtils.Unnull(argValue);
        }

        public void SetPassword(string argValue)
        {
            AdaptedObject.FPassword = DXP.StringUtils.Unnull(argValue);
        }

        public void SetServerName(string argValue)
        {
            AdaptedObject.FServerName = DXP.StringUtils.Unnull(argValue);
        }

        public void SetUserName(string argValue)
        {
            AdaptedObject.FUserName = DXP.StringUtils.Unnull(argValue);
        }
        #endregion
    }
}
