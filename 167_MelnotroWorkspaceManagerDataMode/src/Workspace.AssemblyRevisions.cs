/*
 * Finds a managed project's released PCB assembly revisions in the enterprise vault and makes a
 * local read-only copy of one revision. GetAssemblyRevisions looks up revision GUIDs by the
 * managed-project parameter, loads those revisions in one call and keeps only assemblies.
 * CopyShareProjectLocallyIfNeeded takes the destination folder's name as the revision GUID. It
 * copies design files from the vault cache only when FindManagedProjectFile finds no matching
 * project file there, then searches again. A missing vault, revision or cache folder gives an
 * empty list or false.
 */
using System.IO;
using System.Linq;
using DXP;
using Rt_EDMS;
using rt_basic;

namespace Melnotro.WorkspaceManager.DataModel;

internal partial class Workspace
{
    /// <summary>
    /// The released assembly revisions of a managed project: the enterprise vault's item revisions
    /// whose managed project parameter names the project, assemblies only. Without a vault the list
    /// is empty.
    /// </summary>
    public IInterfaceList GetAssemblyRevisions(string aManagedProjectGUID)
    {
        var result = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter();
        IEDMS_Vault? vault = Edms.GetDxpServerManager()?.GetEnterpriseVault();
        // An empty GUID skips the vault query and returns the empty list.
        if (vault is null || string.IsNullOrEmpty(aManagedProjectGUID))
            return result.AsInterfaceList();

        IULB_GUIDsResult guids = vault.GetItemRevisionGUIDsByParameter(Rt_EDMS.Consts.cItemRevisionParameter_ManagedProjectGUID,
            aManagedProjectGUID, new TEDMS_VaultFlags(), null, null);
        // A missing result, a failed query or zero GUIDs all give the empty list.
        if (guids?.GetResult() is null || !guids.GetResult().GetSuccess() || guids.GetGUIDs().GetCount() == 0)
            return result.AsInterfaceList();

        // All GUIDs go in one '|'-joined string, so revisions A and B are fetched in a single call
        // as "A|B".
        string guidList = string.Join("|", Enumerable.Range(0, guids.GetGUIDs().GetCount()).Select(i => guids.GetGUIDs().GetItem(i)));
        IULB_ItemRevisionsResult revisions = vault.GetItemRevisionsByGUID(guidList, new TEDMS_VaultFlags(), null, null);
        for (int i = 0, count = revisions?.GetItemRevisionCount() ?? 0; i < count; i++)
        {
            IULB_ItemRevision revision = revisions!.GetItemRevision(i);
            if (revision != null && StringUtils.SameText(revision.GetContentTypeGUID(), EDMS_ConstantGUIDs.Consts.cContentTypeGUID_PcbAssembly))
                result.Add(revision);
        }
        return result.AsInterfaceList();
    }

    /// <summary>
    /// The read-only copy of an assembly revision in aDestFolder (named after the revision GUID):
    /// the revision's design files are copied there from the vault's file cache unless the folder
    /// already holds the managed project's file; aManagedProjectPath is that project file.
    /// </summary>
    private bool CopyShareProjectLocallyIfNeeded(ref string aManagedProjectPath, string aDestFolder, string aManagedProjectGUID)
    {
        string? projectFile = FindManagedProjectFile(aDestFolder, aManagedProjectGUID);
        if (projectFile is null)
        {
            IEDMS_Vault? vault = Edms.GetDxpServerManager()?.GetEnterpriseVault();
            // The last segment of the folder path is the revision GUID, so a folder ending in \{G}
            // looks up revision {G}.
            IULB_ItemRevision? revision = vault?.ItemRevisionByGUID(Path.GetFileName(aDestFolder));
            if (revision is null)
                return false;

            string? sourceFolder = EDP.Utils.GetEDMS_VaultFileCache()?
                .GetItemRevisionCachedFilesPath(vault, revision, TULB_ReleasedFileType.eReleasedFileType_Design)?.GetFilePath();
            if (string.IsNullOrEmpty(sourceFolder) || !Directory.Exists(sourceFolder))
                return false;

            foreach (string file in Directory.GetFiles(sourceFolder, "*", SearchOption.AllDirectories))
            {
                // The file's path relative to the cache folder is rebuilt under aDestFolder,
                // keeping subfolders. Leading separators are trimmed so Path.Combine does not take
                // the rest as a rooted path.
                string target = Path.Combine(aDestFolder, file.Substring(sourceFolder!.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
                Directory.CreateDirectory(Path.GetDirectoryName(target)!);
                File.Copy(file, target, true);
                // Each copied file is marked read-only on top of its existing attributes.
                File.SetAttributes(target, File.GetAttributes(target) | FileAttributes.ReadOnly);
            }
            // The search runs again because the copied files may not include the project file. If
            // it is still missing, the method returns false and the path is set to empty.
            projectFile = FindManagedProjectFile(aDestFolder, aManagedProjectGUID);
        }

        aManagedProjectPath = projectFile ?? string.Empty;
        return projectFile != null;
    }

    private static string? FindManagedProjectFile(string aFolder, string aManagedProjectGUID)
    {
        if (!Directory.Exists(aFolder))
            return null;
        // Subfolders are searched too, and only the first file that is a project file for the GUID
        // is returned.
        return Directory.GetFiles(aFolder, "*", SearchOption.AllDirectories)
            .FirstOrDefault(f => BasicUtils.PathIsProjectFile(f) && Project.IsRequiredProjectFile(f, string.Empty, aManagedProjectGUID));
    }
}
