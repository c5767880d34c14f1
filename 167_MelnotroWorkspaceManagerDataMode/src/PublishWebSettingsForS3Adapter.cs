/*
 * Adapts S3 web publish settings to IWSM_PublishWebSettingsForS3 by reading and writing the
 * wrapped object's account, bucket, key prefix and key members directly. CreateAdaptee makes the
 * inherited Clone create a PublishWebSettingsForS3 for the same project and owner medium. String
 * setters pass their argument through DXP.StringUtils.Unnull before storing it.
 */
using Melnotro.WorkspaceManager.UIAPIAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class PublishWebSettingsForS3Adapter : PublishWebSettingsAdapter, WS_Interfaces.IWSM_PublishWebSettingsForS3
    {
        public PublishWebSettingsForS3Adapter(AbstractObject aAdaptedObject) : base(aAdaptedObject)
        {
        }

        private PublishWebSettingsForS3 AdaptedObject => GetAdaptedObject<PublishWebSettingsForS3>();

        protected override PublishWebSettings CreateAdaptee(Connective project, Connective aOwnerOutputMedium)
        {
            return new PublishWebSettingsForS3(project, aOwnerOutputMedium);
        }


        #region WS_Interfaces.IWSM_PublishWebSettingsForS3 Members

        public string GetAccessKey()
        {
            return AdaptedObject.FAccessKey;
        }

        public string GetAccountName()
        {
            return AdaptedObject.FAccountName;
        }

        public string GetBucket()
        {
            return AdaptedObject.FBucket;
        }

        /// <summary>
        /// The key prefix is stored as its own value; nothing here joins it with the bucket or
        /// checks its format.
        /// </summary>
        public string GetKeyPrefix()
        {
            return AdaptedObject.FKeyPrefix;
        }

        public string GetSecretKey()
        {
            return AdaptedObject.FSecretKey;
        }

        /// <summary>
        /// The access and secret keys are set independently; no check ties them to each other or to
        /// the account name.
        /// </summary>
        public void SetAccessKey(string argValue)
        {
            AdaptedObject.FAccessKey = DXP.StringUtils.Unnull(argValue);
        }

        public void SetAccountName(string argValue)
        {
            AdaptedObject.FAccountName = DXP.StringUtils.Unnull(argValue);
        }

        public void SetBucket(string argValue)
        {
            AdaptedObject.FBucket = DXP.StringUtils.Unnull(argValue);
        }

        public void SetKeyPrefix(string argValue)
        {
            AdaptedObject.FKeyPrefix = DXP.StringUtils.Unnull(argValue);
        }

        public void SetSecretKey(string argValue)
        {
            AdaptedObject.FSecretKey = DXP.StringUtils.Unnull(argValue);
        }
        #endregion
    }
}
