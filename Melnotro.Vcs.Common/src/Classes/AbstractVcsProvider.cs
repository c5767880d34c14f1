/*
 * Adapts a provider to the host's IVcsProvider and ISupportService contracts by forwarding every
 * public call, with the same ref arguments, to a protected hook. Abstract hooks are the operations
 * each provider must supply. Virtual hooks carry fallback results that a provider overrides only
 * for what it supports. The three calls that hand out a design vault pass the hook's result
 * through Own, which stamps this provider onto vaults derived from AbstractVcsDesignVault before
 * the host receives them. String-returning fallbacks build their text through NotSupported from
 * the provider's own name.
 */
using RT_ClientServerInterface;
using RT_VCSFileNames;
using RT_VcsInterfaces;

namespace Melnotro.Vcs.Common.Classes
{
    /// <summary>
    /// The base of a version-control provider (Git, SVN): each call of the host's IVcsProvider goes
    /// to the provider's *Impl hook. Hooks a provider does not override answer "not supported"
    /// (SCC_E_OPNOTSUPPORTED, false, no list, no vault).
    /// </summary>
    public abstract class AbstractVcsProvider : IVcsProvider, ISupportService
    {
        /// <summary>
        /// Each public member is a single forward with no logic of its own, so a provider changes
        /// behavior only by overriding the matching hook. Adding a member to IVcsProvider needs
        /// both a forward here and a hook below.
        /// </summary>
        public string GetName() => GetNameImpl();
        public bool GetValid() => GetValidImpl();
        public bool GetAutoConnect() => GetAutoConnectImpl();
        public IVcsProject CreateProject() => CreateProjectImpl();
        public IOptionsPage GetOptionPage() => GetOptionPageImpl();
        public string GetMetadataPath() => GetMetadataPathImpl();
        public IVcsFileNames GetServiceFilenames() => GetServiceFilenamesImpl();
        public bool SupportsService(string argServiceName) => SupportsServiceImpl(argServiceName);
        /// <summary>
        /// The ref address goes straight through to the hook, so whatever value the hook writes is
        /// what the host's caller sees after the call.
        /// </summary>
        public int CreateRepository(ref string repositoryAddress) => CreateRepositoryImpl(ref repositoryAddress);
        public bool CreateRepositorySilently(ref string repositoryAddress, bool data) => CreateRepositorySilentlyImpl(ref repositoryAddress, data);
        public bool CheckRepository(ref string repositoryAddress) => CheckRepositoryImpl(ref repositoryAddress);
        public bool BrowseRepository(ref string repositoryAddress) => BrowseRepositoryImpl(ref repositoryAddress);
        public bool SelectModule(string auxProject, ref string module) => SelectModuleImpl(auxProject, ref module);
        public IVcsFileNames ListRepository(string repositoryAddress, string path, bool recursive) => ListRepositoryImpl(repositoryAddress, path, recursive);
        public bool RepositoryPathExists(string repositoryAddress, string path) => RepositoryPathExistsImpl(repositoryAddress, path);
        public bool IsUnderVersionControl(string directory) => IsUnderVersionControlImpl(directory);
        public int Download(string repositoryAddress, string fileName, string localDirectory) => DownloadImpl(repositoryAddress, fileName, localDirectory);
        public int CheckOut(string repositoryAddress, string path, string localDirectory) => CheckOutImpl(repositoryAddress, path, localDirectory);
        public int ShallowCheckOut(string repositoryAddress, string path, string localDirectory) => ShallowCheckOutImpl(repositoryAddress, path, localDirectory);
        public int Update(string repositoryAddress, string localDirectory) => UpdateImpl(repositoryAddress, localDirectory);
        public int Resolve(string localDirectory, IVcsFileNames fileNames) => ResolveImpl(localDirectory, fileNames);
        public string Commit(string repositoryAddress, string localDirectory, string comment, IVcsFileNames fileNames) => CommitImpl(repositoryAddress, localDirectory, comment, fileNames);
        public string Import(string repositoryAddress, string path, string localDirectory, string comment) => ImportImpl(repositoryAddress, path, localDirectory, comment);
        public string Export(string repositoryAddress, string path, string localDirectory) => ExportImpl(repositoryAddress, path, localDirectory);
        public string AddFiles(string repositoryAddress, string localDirectory, string comment, IVcsFileNames localFilePaths, bool commit) => AddFilesImpl(repositoryAddress, localDirectory, comment, localFilePaths, commit);
        public string DeleteInRepository(string repositoryAddress, string comment, IVcsFileNames repositoryPaths) => DeleteInRepositoryImpl(repositoryAddress, comment, repositoryPaths);
        public string Delete(string repositoryAddress, IVcsFileNames localPaths) => DeleteImpl(repositoryAddress, localPaths);
        public string Revert(string repositoryAddress, IVcsFileNames localPaths) => RevertImpl(repositoryAddress, localPaths);
        public string Move(string repositoryAddress, string srcPath, string destPath) => MoveImpl(repositoryAddress, srcPath, destPath);
        public bool CanCreateDesignVault() => CanCreateDesignVaultImpl();
        /// <summary>
        /// Only CreateDesignVault, AddRegisteredDesignVault and GetRegisteredDesignVault go through
        /// Own. Each call stamps the provider again, so a registered vault fetched twice is set
        /// twice to the same provider.
        /// </summary>
        public IVcsDesignVault CreateDesignVault() => Own(CreateDesignVaultImpl());
        public IVcsDesignVault AddRegisteredDesignVault() => Own(AddRegisteredDesignVaultImpl());
        public IVcsDesignVault GetRegisteredDesignVault(int i) => Own(GetRegisteredDesignVaultImpl(i));
        public int RegisteredDesignVaultCount() => RegisteredDesignVaultCountImpl();
        public void ClearRegisteredDesignVaults() => ClearRegisteredDesignVaultsImpl();
        public IVcsDesignVault DesignVaultForFolder(string directory) => DesignVaultForFolderImpl(directory);
        public void LoadDesignVaultsFromIni(IOptionsReader reader, string sectionName) => LoadDesignVaultsFromIniImpl(reader, sectionName);
        public void ReloadOptions() => ReloadOptionsImpl();
        public void SaveOptions() => SaveOptionsImpl();

        /// <summary>
        /// The name also feeds NotSupported, so it is read every time a fallback message is built.
        /// </summary>
        protected abstract string GetNameImpl();
        protected abstract bool GetValidImpl();
        protected abstract bool GetAutoConnectImpl();
        protected abstract IVcsProject CreateProjectImpl();
        protected abstract IOptionsPage GetOptionPageImpl();
        protected abstract string GetMetadataPathImpl();
        /// <summary>
        /// Returning null means the provider reports no service file names.
        /// </summary>
        protected virtual IVcsFileNames GetServiceFilenamesImpl() => null;
        /// <summary>The base answers the service of the interface it implements.</summary>
        protected virtual bool SupportsServiceImpl(string argServiceName) => argServiceName == "VcsProvider";
        /// <summary>
        /// CreateRepository returns a status code, while its silent variant returns only true or
        /// false; both may rewrite the address through ref.
        /// </summary>
        protected abstract int CreateRepositoryImpl(ref string repositoryAddress);
        protected abstract bool CreateRepositorySilentlyImpl(ref string repositoryAddress, bool data);
        protected abstract bool CheckRepositoryImpl(ref string repositoryAddress);
        protected abstract bool BrowseRepositoryImpl(ref string repositoryAddress);
        protected abstract bool SelectModuleImpl(string auxProject, ref string module);
        protected abstract IVcsFileNames ListRepositoryImpl(string repositoryAddress, string path, bool recursive);
        /// <summary>
        /// Without an override, every repository path is reported as missing.
        /// </summary>
        protected virtual bool RepositoryPathExistsImpl(string repositoryAddress, string path) => false;
        protected abstract bool IsUnderVersionControlImpl(string directory);
        protected abstract int DownloadImpl(string repositoryAddress, string fileName, string localDirectory);
        /// <summary>
        /// Integer results are status codes. Without an override CheckOut returns the
        /// SCC_E_OPNOTSUPPORTED constant, while ShallowCheckOut below has no fallback and must be
        /// implemented.
        /// </summary>
        protected virtual int CheckOutImpl(string repositoryAddress, string path, string localDirectory) => RT_VcsInterfaces.Consts.SCC_E_OPNOTSUPPORTED;
        protected abstract int ShallowCheckOutImpl(string repositoryAddress, string path, string localDirectory);
        protected abstract int UpdateImpl(string repositoryAddress, string localDirectory);
        protected abstract int ResolveImpl(string localDirectory, IVcsFileNames fileNames);
        protected abstract string CommitImpl(string repositoryAddress, string localDirectory, string comment, IVcsFileNames fileNames);
        protected abstract string ImportImpl(string repositoryAddress, string path, string localDirectory, string comment);
        protected abstract string ExportImpl(string repositoryAddress, string path, string localDirectory);
        /// <summary>
        /// The fallback names the public call through nameof, so a provider whose GetNameImpl
        /// returns "SVN" answers AddFiles with "SVN: AddFiles is not supported". The text is
        /// returned, not thrown.
        /// </summary>
        protected virtual string AddFilesImpl(string repositoryAddress, string localDirectory, string comment, IVcsFileNames localFilePaths, bool commit) => NotSupported(nameof(AddFiles));
        protected virtual string DeleteInRepositoryImpl(string repositoryAddress, string comment, IVcsFileNames repositoryPaths) => NotSupported(nameof(DeleteInRepository));
        protected virtual string DeleteImpl(string repositoryAddress, IVcsFileNames localPaths) => NotSupported(nameof(Delete));
        protected virtual string RevertImpl(string repositoryAddress, IVcsFileNames localPaths) => NotSupported(nameof(Revert));
        protected virtual string MoveImpl(string repositoryAddress, string srcPath, string destPath) => NotSupported(nameof(Move));
        /// <summary>Marks a vault of this provider as its own, so the vault answers GetProvider.</summary>
        private IVcsDesignVault Own(IVcsDesignVault vault)
        {
            // The type test also fails for null, so a null result, or a vault of another type, is
            // passed back untouched.
            if (vault is AbstractVcsDesignVault designVault)
            {
                // This overwrites any provider set earlier, so the vault reports the provider it
                // last came through.
                designVault.Provider = this;
            }

            return vault;
        }

        protected abstract bool CanCreateDesignVaultImpl();
        protected abstract IVcsDesignVault CreateDesignVaultImpl();
        protected abstract IVcsDesignVault AddRegisteredDesignVaultImpl();
        protected abstract IVcsDesignVault GetRegisteredDesignVaultImpl(int i);
        protected abstract int RegisteredDesignVaultCountImpl();
        protected abstract void ClearRegisteredDesignVaultsImpl();
        /// <summary>
        /// Null means no vault is known for the folder.
        /// </summary>
        protected virtual IVcsDesignVault DesignVaultForFolderImpl(string directory) => null;
        /// <summary>
        /// The option hooks default to doing nothing, so a provider without persisted vaults or
        /// options can ignore them; saving has no fallback.
        /// </summary>
        protected virtual void LoadDesignVaultsFromIniImpl(IOptionsReader reader, string sectionName) { }
        protected virtual void ReloadOptionsImpl() { }
        protected abstract void SaveOptionsImpl();

        /// <summary>A string result carries the message of a failure; this one names the call.</summary>
        protected string NotSupported(string operation) => $"{GetNameImpl()}: {operation} is not supported";
    }
}
