/*
 * Declares the provider slots in vtable order. They begin with identity and capability queries,
 * continue with repository operations by address, and end with design vault registration and
 * option persistence. Repository calls take the repository address as a BSTR, file sets as
 * IVcsFileNames, and booleans as one-byte I1 values. Several members return interface types
 * without a MarshalAs attribute, so they use default interface marshaling.
 */
using System.Runtime.InteropServices;
using RT_ClientServerInterface;
using RT_VCSFileNames;

namespace RT_VcsInterfaces
{
    /// <summary>
    /// A version-control provider (Git, SVN ...) as the host's version-control manager drives
    /// it: its repositories, the design vaults registered with it, and the projects it creates.
    /// Return codes of 0 mean success; string results are empty on success and carry the message
    /// otherwise.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVcsProvider
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetValid();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetAutoConnect();
        IVcsProject CreateProject();
        IOptionsPage GetOptionPage();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetMetadataPath();
        IVcsFileNames GetServiceFilenames();
        [return: MarshalAs(UnmanagedType.I1)]
        bool SupportsService([MarshalAs(UnmanagedType.BStr)] string argServiceName);

        /// <summary>
        /// CreateRepository, CreateRepositorySilently, CheckRepository and BrowseRepository take
        /// the address by ref, so the callee can return a changed address in the same variable.
        /// </summary>
        int CreateRepository([MarshalAs(UnmanagedType.BStr)] ref string repositoryAddress);
        /// <summary>
        /// The extra data argument is passed as a one-byte I1 value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool CreateRepositorySilently([MarshalAs(UnmanagedType.BStr)] ref string repositoryAddress, [MarshalAs(UnmanagedType.I1)] bool data);
        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckRepository([MarshalAs(UnmanagedType.BStr)] ref string repositoryAddress);
        [return: MarshalAs(UnmanagedType.I1)]
        bool BrowseRepository([MarshalAs(UnmanagedType.BStr)] ref string repositoryAddress);
        /// <summary>
        /// auxProject is passed by value while module is ref, so a chosen module comes back through
        /// module.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SelectModule([MarshalAs(UnmanagedType.BStr)] string auxProject, [MarshalAs(UnmanagedType.BStr)] ref string module);
        /// <summary>
        /// ListRepository returns an IVcsFileNames for path, with recursive passed as a one-byte
        /// bool.
        /// </summary>
        IVcsFileNames ListRepository([MarshalAs(UnmanagedType.BStr)] string repositoryAddress, [MarshalAs(UnmanagedType.BStr)] string path, [MarshalAs(UnmanagedType.I1)] bool recursive);
        [return: MarshalAs(UnmanagedType.I1)]
        bool RepositoryPathExists([MarshalAs(UnmanagedType.BStr)] string repositoryAddress, [MarshalAs(UnmanagedType.BStr)] string path);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsUnderVersionControl([MarshalAs(UnmanagedType.BStr)] string directory);

        /// <summary>
        /// The methods from Download to Resolve report an int code, and the methods from Commit to
        /// Move report a BSTR.
        /// </summary>
        int Download([MarshalAs(UnmanagedType.BStr)] string repositoryAddress, [MarshalAs(UnmanagedType.BStr)] string fileName, [MarshalAs(UnmanagedType.BStr)] string localDirectory);
        int CheckOut([MarshalAs(UnmanagedType.BStr)] string repositoryAddress, [MarshalAs(UnmanagedType.BStr)] string path, [MarshalAs(UnmanagedType.BStr)] string localDirectory);
        /// <summary>
        /// ShallowCheckOut takes the same three arguments as CheckOut but has its own slot.
        /// </summary>
        int ShallowCheckOut([MarshalAs(UnmanagedType.BStr)] string repositoryAddress, [MarshalAs(UnmanagedType.BStr)] string path, [MarshalAs(UnmanagedType.BStr)] string localDirectory);
        int Update([MarshalAs(UnmanagedType.BStr)] string repositoryAddress, [MarshalAs(UnmanagedType.BStr)] string localDirectory);
        int Resolve([MarshalAs(UnmanagedType.BStr)] string localDirectory, IVcsFileNames fileNames);
        [return: MarshalAs(UnmanagedType.BStr)]
        string Commit([MarshalAs(UnmanagedType.BStr)] string repositoryAddress, [MarshalAs(UnmanagedType.BStr)] string localDirectory, [MarshalAs(UnmanagedType.BStr)] string comment, IVcsFileNames fileNames);
        [return: MarshalAs(UnmanagedType.BStr)]
        string Import([MarshalAs(UnmanagedType.BStr)] string repositoryAddress, [MarshalAs(UnmanagedType.BStr)] string path, [MarshalAs(UnmanagedType.BStr)] string localDirectory, [MarshalAs(UnmanagedType.BStr)] string comment);
        [return: MarshalAs(UnmanagedType.BStr)]
        string Export([MarshalAs(UnmanagedType.BStr)] string repositoryAddress, [MarshalAs(UnmanagedType.BStr)] string path, [MarshalAs(UnmanagedType.BStr)] string localDirectory);
        /// <summary>
        /// AddFiles takes local paths together with a one-byte commit flag next to the comment.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string AddFiles([MarshalAs(UnmanagedType.BStr)] string repositoryAddress, [MarshalAs(UnmanagedType.BStr)] string localDirectory, [MarshalAs(UnmanagedType.BStr)] string comment, IVcsFileNames localFilePaths, [MarshalAs(UnmanagedType.I1)] bool commit);
        /// <summary>
        /// DeleteInRepository works on repository paths with a comment, while Delete and Revert
        /// work on local paths.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DeleteInRepository([MarshalAs(UnmanagedType.BStr)] string repositoryAddress, [MarshalAs(UnmanagedType.BStr)] string comment, IVcsFileNames repositoryPaths);
        [return: MarshalAs(UnmanagedType.BStr)]
        string Delete([MarshalAs(UnmanagedType.BStr)] string repositoryAddress, IVcsFileNames localPaths);
        [return: MarshalAs(UnmanagedType.BStr)]
        string Revert([MarshalAs(UnmanagedType.BStr)] string repositoryAddress, IVcsFileNames localPaths);
        [return: MarshalAs(UnmanagedType.BStr)]
        string Move([MarshalAs(UnmanagedType.BStr)] string repositoryAddress, [MarshalAs(UnmanagedType.BStr)] string srcPath, [MarshalAs(UnmanagedType.BStr)] string destPath);

        /// <summary>
        /// Starts the design vault group: a capability check, creation, and a registered list that
        /// AddRegisteredDesignVault adds to, GetRegisteredDesignVault reads by an index below
        /// RegisteredDesignVaultCount, and ClearRegisteredDesignVaults empties.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool CanCreateDesignVault();
        IVcsDesignVault CreateDesignVault();
        IVcsDesignVault AddRegisteredDesignVault();
        IVcsDesignVault GetRegisteredDesignVault(int i);
        int RegisteredDesignVaultCount();
        void ClearRegisteredDesignVaults();
        /// <summary>
        /// DesignVaultForFolder looks up a vault by a local directory.
        /// </summary>
        IVcsDesignVault DesignVaultForFolder([MarshalAs(UnmanagedType.BStr)] string directory);
        /// <summary>
        /// LoadDesignVaultsFromIni takes any IOptionsReader together with a section name, so the
        /// caller chooses the store.
        /// </summary>
        void LoadDesignVaultsFromIni(IOptionsReader reader, [MarshalAs(UnmanagedType.BStr)] string sectionName);
        void ReloadOptions();
        void SaveOptions();
    }
}
