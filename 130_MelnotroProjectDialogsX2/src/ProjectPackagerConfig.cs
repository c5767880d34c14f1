/*
 * Holds packaging options as a COM-visible property bag behind the workspace's
 * IProjectPackagerConfig interface. Each getter returns a private field and each setter overwrites
 * it, with no validation or side effects. Strings cross COM as BSTRs and booleans as one-byte
 * values.
 */
using System.Runtime.InteropServices;
using RT_Workspace;

namespace Melnotro.ProjectDialogs.X2;

/// <summary>
/// ClassInterfaceType.None exposes only the implemented interface to COM clients, so they must
/// reach the members through IProjectPackagerConfig.
/// </summary>
[ComVisible(true)]
[ClassInterface(ClassInterfaceType.None)]
internal class ProjectPackagerConfig : IProjectPackagerConfig
{
    /// <summary>
    /// Null until SetArchiveFileName is called. The getter returns whatever was last set, including
    /// null.
    /// </summary>
    private string archiveFileName;
    private bool useAbsolutePaths;
    private bool archiveGenerated;
    private bool archiveOutputFolder;
    private bool archiveHistory;
    private bool archiveEDIF;
    private bool archiveEntireProjectTree;
    /// <summary>
    /// The only option that defaults to true; every other flag starts false.
    /// </summary>
    private bool unlinkFromServer = true;
    private bool copyFilesInDiffDrive;

    [return: MarshalAs(UnmanagedType.BStr)]
    public string GetArchiveFileName() => archiveFileName;

    public void SetArchiveFileName([MarshalAs(UnmanagedType.BStr)][In] string argValue)
    {
        archiveFileName = argValue;
    }

    /// <summary>
    /// UnmanagedType.I1 marshals each bool as a single byte, matching the marshalling of the setter
    /// parameters.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    public bool GetUseAbsolutePaths() => useAbsolutePaths;

    public void SetUseAbsolutePaths([MarshalAs(UnmanagedType.I1)] bool argValue)
    {
        useAbsolutePaths = argValue;
    }

    [return: MarshalAs(UnmanagedType.I1)]
    public bool GetArchiveGenerated() => archiveGenerated;

    public void SetArchiveGenerated([MarshalAs(UnmanagedType.I1)] bool argValue)
    {
        archiveGenerated = argValue;
    }

    [return: MarshalAs(UnmanagedType.I1)]
    public bool GetArchiveOutputFolder() => archiveOutputFolder;

    public void SetArchiveOutputFolder([MarshalAs(UnmanagedType.I1)] bool argValue)
    {
        archiveOutputFolder = argValue;
    }

    [return: MarshalAs(UnmanagedType.I1)]
    public bool GetArchiveHistory() => archiveHistory;

    public void SetArchiveHistory([MarshalAs(UnmanagedType.I1)] bool argValue)
    {
        archiveHistory = argValue;
    }

    [return: MarshalAs(UnmanagedType.I1)]
    public bool GetArchiveEDIF() => archiveEDIF;

    public void SetArchiveEDIF([MarshalAs(UnmanagedType.I1)] bool argValue)
    {
        archiveEDIF = argValue;
    }

    [return: MarshalAs(UnmanagedType.I1)]
    public bool GetArchiveEntireProjectTree() => archiveEntireProjectTree;

    public void SetArchiveEntireProjectTree([MarshalAs(UnmanagedType.I1)] bool argValue)
    {
        archiveEntireProjectTree = argValue;
    }

    [return: MarshalAs(UnmanagedType.I1)]
    public bool GetCopyFilesInDiffDrive() => copyFilesInDiffDrive;

    public void SetCopyFilesInDiffDrive([MarshalAs(UnmanagedType.I1)] bool argValue)
    {
        copyFilesInDiffDrive = argValue;
    }

    [return: MarshalAs(UnmanagedType.I1)]
    public bool GetUnlinkFromServer() => unlinkFromServer;

    /// <summary>
    /// A caller that wants the archive to stay linked must pass false here explicitly, since the
    /// field starts true.
    /// </summary>
    public void SetUnlinkFromServer([MarshalAs(UnmanagedType.I1)] bool argValue)
    {
        unlinkFromServer = argValue;
    }
}
