/*
 * An abstract vault configuration that adds a configuration type and a local folder for releases,
 * and stores both next to the base vault and constraint settings. Import reads the base settings
 * first, then the content type GUID, the configuration type and the release folder. When the
 * configuration type is blank, the subclass derives it from the content type. Export writes the
 * subclass's default content type GUID. It writes the release folder only when that folder differs
 * from the one derived from the name, so a default folder is reloaded from the name on the next
 * import.
 */
using INIFileParser.Shared;
using RT_ClientServerInterface;
using DXP;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal abstract class ProjectReleaserConfiguration : VaultConfiguration
    {
        public string ConfigurationType { get; set; }

        #region fields

        private string fLocalReleaseTarget;  // where to place this output job release

        #endregion fields

        #region Constructor/Destructor

        public ProjectReleaserConfiguration(Connective aOwnerProject, string aName)
            : base(aOwnerProject, aName)
        {
            ConfigurationType = string.Empty;
            // The release folder starts as the folder form of the configuration name, and
            // Export_ToFile leaves it out while it still matches that default.
            fLocalReleaseTarget = WorkspaceUtils.ToFolderPath(aName);
        }

        #endregion Constructor/Destructor

        #region properties

        public string LocalReleaseTarget
        {
            get
            {
                return fLocalReleaseTarget;
            }
            set
            {
                // Assigning the current value returns early, so the owning project is marked
                // modified only when the folder really changes.
                if (StringUtils.SameStr(fLocalReleaseTarget, value))
                {
                    return;
                }
                fLocalReleaseTarget = value;
                if (OwnerProject is Project lProject)
                {
                    lProject.SetModified();
                }
            }
        }

        #endregion properties

        #region methods

        protected override IAdapter DoCreateAdapter()
        {
            return new ProjectReleaserConfigurationAdapter(this);
        }

        public override string GetClassName()
        {
            return "TProjectReleaserConfiguration";
        }

        public override bool IsDefaultConfiguration()
        {
            // ProjectReleaserConfigurations are not devices, return false
            return false;
        }

        /// <summary>
        /// Import_FromFile
        /// </summary>
        /// <param name="aIniFile"></param>
        /// <param name="aSection"></param>
        public override void Import_FromFile(IOptionsReader aIniFile, string aSection)
        {
            base.Import_FromFile(aIniFile, aSection);

            var lContentType = StringUtils.Unnull(aIniFile.ReadString(aSection, "ContentTypeGUID", string.Empty));
            ConfigurationType = StringUtils.Unnull(aIniFile.ReadString(aSection, "ConfigurationType", string.Empty));
            // If the key is missing, this falls back to the folder derived from Name after the
            // base import has run. That is the same default Export_ToFile uses when it skips
            // writing the key.
            fLocalReleaseTarget = StringUtils.Unnull(aIniFile.ReadString(aSection, "LocalReleaseTarget", WorkspaceUtils.ToFolderPath(Name)));
            // A section with no ConfigurationType entry gets its type from the ContentTypeGUID
            // read above.
            if (string.IsNullOrEmpty(ConfigurationType))
            {
                ConfigurationType = ContentTypeToConfigurationType(lContentType);
            }
        }

        protected abstract string ContentTypeToConfigurationType(string aContentType);

        public override void Export_ToFile(IOptionsWriter aIniFile, string aSection)
        {
            base.Export_ToFile(aIniFile, aSection);

            // The subclass default GUID is written here, not the value read at import, and
            // ConfigurationType is what import uses first on the next load.
            aIniFile.WriteString(aSection, "ContentTypeGUID", DefaultContentTypeGUID());
            aIniFile.WriteString(aSection, "ConfigurationType", ConfigurationType);
            if (!StringUtils.SameStr(fLocalReleaseTarget, WorkspaceUtils.ToFolderPath(Name)))
            {
                aIniFile.WriteString(aSection, "LocalReleaseTarget", fLocalReleaseTarget);
            }
        }

        public override void Assign(AbstractObject aObject)
        {
            base.Assign(aObject);
            var LObject = aObject as ProjectReleaserConfiguration;
            if (LObject != null && ((object)aObject != (object)this))
            {
                ConfigurationType = LObject.ConfigurationType;
            }
        }

        public abstract string DefaultContentTypeGUID();
        public abstract string SupportedContentTypes();

        #endregion methods
    }
}
