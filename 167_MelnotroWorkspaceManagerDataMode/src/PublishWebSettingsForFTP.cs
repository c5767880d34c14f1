/*
 * Holds the connection details for publishing web output to an FTP server and carries them through
 * copying and options-file storage. Clone, Export_ToFile and Import_FromFile each let the base
 * class handle its own data first, then copy, write or read this class's five fields. The stored
 * keys go in the publish section, each suffixed with the slot index. The password goes through the
 * client API's encryption helper on the way out and its decryption helper on the way in, so the
 * field holds the plain form between those calls.
 */
using Melnotro.WorkspaceManager.Core;
using RT_ClientServerInterface;
using DXP;
using DXP.Infrastructure.ServiceHost;

namespace Melnotro.WorkspaceManager.DataModel
{
    class PublishWebSettingsForFTP : PublishWebSettings
    {
        public string FServerName { get; set; }
        public string FUserName { get; set; }
        public string FPassword { get; set; }
        public string FOutputDirectory { get; set; }
        public string FHTTPUrl { get; set; }

        public PublishWebSettingsForFTP(Connective project, Connective aOwnerOutputMedium) : base(project, aOwnerOutputMedium)
        {
        }

        /// <summary>
        /// The adapter is built around this instance itself rather than a copy.
        /// </summary>
        protected override WS_Interfaces.IAdapter DoCreateAdapter()
        {
        	   return new PublishWebSettingsForFTPAdapter(this);
        }

        /// <summary>
        /// The index page address is the configured HTTP URL as is; no page name is appended,
        /// unlike the S3 settings.
        /// </summary>
        public override string GetIndexURL()
        {
            return FHTTPUrl;
        }

        public override OutputMediumSettings Clone(OutputMediumSettings aClone)
        {
            // The cast requires base.Clone to return a PublishWebSettingsForFTP; any other type
            // throws InvalidCastException.
            PublishWebSettingsForFTP clone = (PublishWebSettingsForFTP)base.Clone(aClone);
            clone.FServerName = this.FServerName;
            clone.FUserName = this.FUserName;
            clone.FPassword = this.FPassword;
            clone.FOutputDirectory = this.FOutputDirectory;
            clone.FHTTPUrl = this.FHTTPUrl;
            return clone;
        }

        public override void Export_ToFile(int index, IOptionsWriter aIniFile)
        {
            base.Export_ToFile(index, aIniFile);

            // Index 2, for example, yields keys such as "ServerName2", which keeps several output
            // media apart in one section.
            string ix = index.ToString();

            aIniFile.WriteString(CPublishSection, "WebOutputMediumType" + ix, "FTP");
            aIniFile.WriteString(CPublishSection, "ServerName" + ix, this.FServerName);
            aIniFile.WriteString(CPublishSection, "UserName" + ix, this.FUserName);
            aIniFile.WriteString(CPublishSection, "Password" + ix, GlobalVars.ClientAPI.GetEncryptUtils().EncryptPassword(this.FPassword));
            aIniFile.WriteString(CPublishSection, "OutputDirectory" + ix, this.FOutputDirectory);
            aIniFile.WriteString(CPublishSection, "HTTPUrl" + ix, this.FHTTPUrl);
        }

        public override void Import_FromFile(int index, IOptionsReader aIniFile)
        {
            base.Import_FromFile(index, aIniFile);

            string ix = index.ToString();

            // Each read passes the field's current value as the fallback argument for its key.
            this.FServerName = StringUtils.Unnull(aIniFile.ReadString(CPublishSection, "ServerName" + ix, this.FServerName));
            this.FUserName = StringUtils.Unnull(aIniFile.ReadString(CPublishSection, "UserName" + ix, this.FUserName));
            this.FPassword = GlobalVars.ClientAPI.GetEncryptUtils().DecryptPassword(StringUtils.Unnull(aIniFile.ReadString(CPublishSection, "Password" + ix, this.FPassword)));
            this.FOutputDirectory = StringUtils.Unnull(aIniFile.ReadString(CPublishSection, "OutputDirectory" + ix, this.FOutputDirectory));
            this.FHTTPUrl = StringUtils.Unnull(aIniFile.ReadString(CPublishSection, "HTTPUrl" + ix, this.FHTTPUrl));
        }
    }
}
