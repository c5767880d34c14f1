/*
 * Holds one repository registration for a version-control provider: its name, address, default
 * working copy, creation kind, repository type, managed GUID, activation flag and credentials.
 * These are persisted as keyed entries in an options store. The getters of the host's vault
 * interface read some properties directly and others through protected virtual hooks, so a
 * provider overrides a hook to change what is reported for the address, working copy, kind or
 * type. Work that needs the provider, such as import, initialize, the properties form, status and
 * creation, is left abstract. LoadFromIni and SaveToIni must be given the same prefix for a vault
 * to round-trip.
 */
using RT_ClientServerInterface;
using RT_VCSFileNames;
using RT_VcsInterfaces;

namespace Melnotro.Vcs.Common.Classes
{
    /// <summary>
    /// The base of a provider's design vault (a registered repository): its name, address, working
    /// copy, kind and activation, kept in the provider's preferences; the provider's hooks import,
    /// initialize, edit, check and create it.
    /// </summary>
    public abstract class AbstractVcsDesignVault : IVcsDesignVault, ISupportService
    {
        /// <summary>
        /// Fixed at construction and never changed. CopyTo does not copy it either, so each vault
        /// keeps the provider kind it was built with.
        /// </summary>
        private readonly TProviderType providerType;

        protected AbstractVcsDesignVault(TProviderType providerType)
        {
            this.providerType = providerType;
        }

        public string Name { get; set; }
        public string RepositoryAddress { get; set; }
        public string DefaultWorkingCopy { get; set; }
        public TCreateKind CreateKind { get; set; }
        public TRepositoryType RepositoryType { get; set; }
        public string ManagedRepositoryGUID { get; set; }
        /// <summary>
        /// Defaults to true, the same default LoadFromIni uses when the key is missing.
        /// </summary>
        public bool Activated { get; set; } = true;
        private string userName;
        /// <summary>
        /// Kept only in memory: LoadFromIni and SaveToIni never read or write it, so it is set only
        /// through SetPassword or CopyTo.
        /// </summary>
        private string password;

        public string GetName() => Name;
        public void SetName(string value) => Name = value;
        /// <summary>
        /// Goes through the virtual hook, so a provider's override of GetCreateKindKindImpl decides
        /// the answer rather than the CreateKind property.
        /// </summary>
        public TCreateKind GetCreateKindKind() => GetCreateKindKindImpl();
        public TProviderType GetProviderType() => providerType;
        public string GetDefaultWorkingCopy() => GetDefaultWorkingCopyImpl();
        public void SetDefaultWorkingCopy(string value) => DefaultWorkingCopy = value;
        public string GetManagedRepositoryGUID() => ManagedRepositoryGUID;
        /// <summary>The address as the provider connects to it (SVN adds the credentials).</summary>
        public string GetRepositoryAddress() => GetRepositoryAddressImpl();
        public void SetRepositoryAddress(string value) => SetRepositoryAddressImpl(value);
        /// <summary>The stored address alone.</summary>
        public string GetRepositoryAddressOnly() => RepositoryAddress;
        public bool GetActivated() => Activated;
        public void SetActivated(bool value) => Activated = value;
        public TRepositoryType GetRepositoryType() => GetRepositoryTypeImpl();
        /// <summary>
        /// Gives the same value as GetRepositoryType, including any override of the hook, cast to
        /// its underlying int.
        /// </summary>
        public int Internal_GetRepositoryType() => (int)GetRepositoryTypeImpl();
        public string GetUserName() => userName;
        public void SetUserName(string value) => userName = value;
        public string GetPassword() => password;
        public void SetPassword(string value) => password = value;

        /// <summary>Empty when the repository can be used, else the message why not.</summary>
        public string Status() => StatusImpl();
        public string Import(IVcsProject vcsProject, string path, string localPath, IVcsFileNames fileNames, string comment) => ImportImpl(vcsProject, path, localPath, fileNames, comment);
        public void Initialize(IVcsProject vcsProject, string path, string localPath) => InitializeImpl(vcsProject, path, localPath);
        public bool RunPropertiesForm(IVcsFileNames existingNames, bool createNew = false) => RunPropertiesFormImpl(existingNames, createNew);

        /// <summary>The provider that made or registered the vault (set by AbstractVcsProvider).</summary>
        public IVcsProvider Provider { get; set; }
        public IVcsProvider GetProvider() => Provider;

        /// <summary>Copies the stored settings onto another vault of this kind.</summary>
        public void CopyTo(IVcsDesignVault target)
        {
            // Only another AbstractVcsDesignVault receives the values; any other IVcsDesignVault
            // is left unchanged. Provider and the provider type are not copied, so the target
            // keeps its own.
            if (target is AbstractVcsDesignVault vault)
            {
                vault.Name = Name;
                vault.RepositoryAddress = RepositoryAddress;
                vault.DefaultWorkingCopy = DefaultWorkingCopy;
                vault.CreateKind = CreateKind;
                vault.RepositoryType = RepositoryType;
                vault.ManagedRepositoryGUID = ManagedRepositoryGUID;
                vault.Activated = Activated;
                vault.userName = userName;
                // Unlike SaveToIni, this copies the password as well.
                vault.password = password;
            }
        }
        /// <summary>Creates the repository of a new vault; empty on success, else the message.</summary>
        public string CommitCreation() => CommitCreationImpl();
        public bool SupportsService(string argServiceName) => SupportsServiceImpl(argServiceName);

        protected virtual string GetDefaultWorkingCopyImpl() => DefaultWorkingCopy;
        protected virtual string GetRepositoryAddressImpl() => RepositoryAddress;
        protected virtual void SetRepositoryAddressImpl(string value) => RepositoryAddress = value;
        protected virtual TRepositoryType GetRepositoryTypeImpl() => RepositoryType;
        protected virtual TCreateKind GetCreateKindKindImpl() => CreateKind;
        /// <summary>The base answers the service of the interface it implements.</summary>
        protected virtual bool SupportsServiceImpl(string argServiceName) => argServiceName == "VcsDesignVault";
        protected abstract string ImportImpl(IVcsProject vcsProject, string path, string localPath, IVcsFileNames fileNames, string comment);
        protected abstract void InitializeImpl(IVcsProject vcsProject, string path, string localPath);
        protected abstract bool RunPropertiesFormImpl(IVcsFileNames existingNames, bool createNew);
        protected abstract string StatusImpl();
        protected abstract string CommitCreationImpl();

        /// <summary>Reads the vault stored under the key prefix (see AbstractVcsPreferences).</summary>
        public virtual void LoadFromIni(IOptionsReader reader, string sectionName, string prefix)
        {
            // Each key is the prefix followed by the field name; with the prefix "V1", for
            // example, the name is read from "V1Name". Missing keys give empty strings, 0 for the
            // two enums and true for Activated.
            Name = reader.ReadString(sectionName, prefix + "Name", string.Empty);
            RepositoryAddress = reader.ReadString(sectionName, prefix + "RepositoryAddress", string.Empty);
            DefaultWorkingCopy = reader.ReadString(sectionName, prefix + "DefaultWorkingCopy", string.Empty);
            ManagedRepositoryGUID = reader.ReadString(sectionName, prefix + "ManagedRepositoryGUID", string.Empty);
            CreateKind = (TCreateKind)reader.ReadInteger(sectionName, prefix + "CreateKind", 0);
            RepositoryType = (TRepositoryType)reader.ReadInteger(sectionName, prefix + "RepositoryType", 0);
            Activated = reader.ReadBoolean(sectionName, prefix + "Activated", true);
            userName = reader.ReadString(sectionName, prefix + "UserName", string.Empty);
        }

        public virtual void SaveToIni(IOptionsWriter writer, string sectionName, string prefix)
        {
            // Null strings are written as empty, so a null property reads back as an empty string
            // after a round trip. The enums are written as their int values.
            writer.WriteString(sectionName, prefix + "Name", Name ?? string.Empty);
            writer.WriteString(sectionName, prefix + "RepositoryAddress", RepositoryAddress ?? string.Empty);
            writer.WriteString(sectionName, prefix + "DefaultWorkingCopy", DefaultWorkingCopy ?? string.Empty);
            writer.WriteString(sectionName, prefix + "ManagedRepositoryGUID", ManagedRepositoryGUID ?? string.Empty);
            writer.WriteInteger(sectionName, prefix + "CreateKind", (int)CreateKind);
            writer.WriteInteger(sectionName, prefix + "RepositoryType", (int)RepositoryType);
            writer.WriteBoolean(sectionName, prefix + "Activated", Activated);
            writer.WriteString(sectionName, prefix + "UserName", userName ?? string.Empty);
        }
    }
}
