/*
 * Holds the account, key pair, bucket and key prefix for publishing web output to Amazon S3. It
 * carries them through copying and options-file storage in the same pattern as the FTP settings.
 * The base class copies, writes or reads its own data first. This class then handles its five
 * fields under publish-section keys suffixed with the slot index. Only the secret key is passed
 * through the client API's password encryption when written and its decryption when read; the
 * access key and other fields are stored as they are.
 */
using Melnotro.WorkspaceManager.Core;
using RT_ClientServerInterface;
using DXP;
using DXP.Infrastructure.ServiceHost;

namespace Melnotro.WorkspaceManager.DataModel
{
    class PublishWebSettingsForS3 : PublishWebSettings
    {
        public string FAccountName { get; set; }
        public string FAccessKey { get; set; }
        public string FSecretKey { get; set; }
        public string FBucket { get; set; }
        public string FKeyPrefix { get; set; }

        public PublishWebSettingsForS3(Connective project, Connective aOwnerOutputMedium) : base(project, aOwnerOutputMedium)
        {
        }

        protected override WS_Interfaces.IAdapter DoCreateAdapter()
        {
        	   return new PublishWebSettingsForS3Adapter(this);
        }

        public override string GetIndexURL()
        {
            return "http://" + FBucket + ".s3.amazonaws.com/" + FKeyPrefix + "/index.html";
        }

        public override OutputMediumSettings Clone(OutputMediumSettings aClone)
        {
            // As in the FTP settings, the cast throws InvalidCastException unless base.Clone
            // returns this type.
            PublishWebSettingsForS3 clone = (PublishWebSettingsForS3)base.Clone(aClone);
            clone.FAccountName  = this.FAccountName;
            clone.FAccessKey    = this.FAccessKey;
            clone.FSecretKey    = this.FSecretKey;
            clone.FBucket       = this.FBucket;
            clone.FKeyPrefix    = this.FKeyPrefix;
            return clone;
        }

        public override void Export_ToFile(int index, IOptionsWriter aIniFile)
        {
            base.Export_ToFile(index, aIniFile);

            // With index 3 the keys become "Bucket3", "KeyPrefix3" and so on, matching the keys
            // Import_FromFile reads for the same index.
            string ix = index.ToString();

            // The medium type is written as "S3" under the same index as the fields that follow
            // it.
            aIniFile.WriteString(CPublishSection, "WebOutputMediumType" + ix,   "S3");
            aIniFile.WriteString(CPublishSection, "AccountName" + ix,           this.FAccountName);
            aIniFile.WriteString(CPublishSection, "AccessKey" + ix,             this.FAccessKey);
            aIniFile.WriteString(CPublishSection, "SecretKey" + ix,             GlobalVars.ClientAPI.GetEncryptUtils().EncryptPassword(this.FSecretKey));
            aIniFile.WriteString(CPublishSection, "Bucket" + ix,                this.FBucket);
            aIniFile.WriteString(CPublishSection, "KeyPrefix" + ix,             this.FKeyPrefix);
        }

        public override void Import_FromFile(int index, IOptionsReader aIniFile)
        {
            base.Import_FromFile(index, aIniFile);
            string ix = index.ToString();

            this.FAccountName    = StringUtils.Unnull(aIniFile.ReadString(CPublishSection, "AccountName" + ix,   this.FAccountName));
            this.FAccessKey      = StringUtils.Unnull(aIniFile.ReadString(CPublishSection, "AccessKey" + ix,     this.FAccessKey));
            // Decryption wraps the read value, reversing the EncryptPassword call applied to the
            // secret key in Export_ToFile.
            this.FSecretKey      = GlobalVars.ClientAPI.GetEncryptUtils().DecryptPassword(StringUtils.Unnull(aIniFile.ReadString(CPublishSection, "SecretKey" + ix, this.FSecretKey)));
            this.FBucket         = StringUtils.Unnull(aIniFile.ReadString(CPublishSection, "Bucket" + ix,        this.FBucket));
            this.FKeyPrefix      = StringUtils.Unnull(aIniFile.ReadString(CPublishSection, "KeyPrefix" + ix,     this.FKeyPrefix));
        }
    }
}
