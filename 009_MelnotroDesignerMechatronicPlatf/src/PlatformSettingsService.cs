using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.VaultUtils;
using System;
using System.ComponentModel.Composition;
using System.IO;


namespace Melnotro.Designer.Mechatronic.Platform
{
    /// <summary>
    /// One instance serves both contracts. Values are stored in the host's server options under
    /// this module's name rather than in local files.
    /// </summary>
    [Export(typeof(IPlatformSettingsService))]
    [Export(typeof(ISettingsService))]
    internal class PlatformSettingsService : IPlatformSettingsService
    {
        #region Const    

        /// <summary>
        /// A setting to enable Exporting of component parameters when documents are checked into the Vault.
        /// </summary>
        const string AdExportComponentParameters = "ExportComponentParameters";

        /// <summary>
        /// A setting to enable Exporting of copper when documents are checked into the Vault
        /// </summary>
        const string AdExportCopper = "ExportCopper";

        /// <summary>
        /// A setting to enable Exporting of top and bottom layers only when documents are checked into the Vault
        /// </summary>
        const string AdExportTopAndBottomCopperOnly = "ExportTopAndBottomCopperOnly";

        #endregion Const

        #region private Fields

        ///<summary>
        /// The current hosting application (like "ADtk4MCAD") instance can be directly used for SetBooleanValue/GetBooleanValue isn't to it's not enough.

        /// Here we need to use method DXP.Utils.ServerOptionsReader(moduleServerName).ReadBoolean
        ///</summary>
        string moduleServerName;

        #endregion private Fields

        #region Constructor

        // keeping these parameterless constructors prevents exception with MEF : "Cannot inject constructor ..."
        PlatformSettingsService()
        {
            // The module name is read once at construction, so every read and write uses the same
            // options section.
            moduleServerName = DXP.GlobalVars.Server.GetModuleName();
        }
        #endregion Constructor

        #region IAdSettingsService Implementation

        public bool ExportComponentParameters
        {
            get => GetBooleanValue(AdExportComponentParameters);
            set => SetBooleanValue(AdExportComponentParameters, value);
        }

        public bool ExportCopper
        {
            get => GetBooleanValue(AdExportCopper);
            set => SetBooleanValue(AdExportCopper, value);
        }

        public bool ExportTopAndBottomCopperOnly
        {
            get => GetBooleanValue(AdExportTopAndBottomCopperOnly);
            set => SetBooleanValue(AdExportTopAndBottomCopperOnly, value);
        }

        /// <summary>
        /// Not available on this platform; any read throws.
        /// </summary>
        public Decimal MaxFreePadRecognizeSizeInCoord
        {
            get => throw new NotSupportedException();
        }

        public decimal IgnoreComponentsSmallerThanHeight
        {
            get => throw new NotSupportedException();
            set => throw new NotSupportedException();
        }

        /// <summary>
        /// Takes a fresh snapshot of the three export flags at call time. Later changes to the
        /// settings do not affect a configuration that was already returned.
        /// </summary>
        public object ApplicationSpecificDesignDataConfiguration(ProjectData project, bool localFilesTestMode, IDesignData currentDesign)
        {        
            return new PlatformDesignDataConfiguration()
            {
                ExportComponentParameters = ExportComponentParameters,
                ExportCopper = ExportCopper,
                ExportTopAndBottomCopperOnly = ExportTopAndBottomCopperOnly,
                LocalTestModelsFolderPath = Path.GetTempPath(),
                ClosePcbsAfterLoad = true
            };
        }

        #endregion IAdSettingsService Implementation

        #region IMechatronicSettingsService

        /// <summary>
        /// The module name is used both to pick the reader and as the section name. When the key is
        /// missing, defaultValue is returned.
        /// </summary>
        public string GetStringValue(string key, string defaultValue = null)
        {
            var serverOptions = DXP.Utils.ServerOptionsReader(moduleServerName);
            return serverOptions.ReadString(moduleServerName, key, defaultValue);
        }

        public void SetStringValue(string key, string value)
        {
            var serverOptions = DXP.Utils.ServerOptionsWriter(moduleServerName);
            serverOptions.WriteString(moduleServerName, key, value);
        }

        public bool SupportsApplication(HostingApplicationType application)
        {
            return application == HostingApplicationType.Standalone;
        }

        /// <summary>
        /// An unset key reads as defaultValue, which is false for the export flags.
        /// </summary>
        public bool GetBooleanValue(string key, bool defaultValue = false)
        {
            var serverOptions = DXP.Utils.ServerOptionsReader(moduleServerName);
            return serverOptions.ReadBoolean(moduleServerName, key, defaultValue);
        }

        public void SetBooleanValue(string key, bool value)
        {
            var serverOptions = DXP.Utils.ServerOptionsWriter(moduleServerName);
            serverOptions.WriteBoolean(moduleServerName, key, value);
        }

        #endregion IMechatronicSettingsService
    }
}
