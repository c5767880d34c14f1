/*
 * Reaches vault objects through COM. It loads a native library once per instance and calls its
 * exported factory to get the vault manager. From the manager it finds a vault by GUID, then an
 * item revision within that vault. ShowInVaultExplorer joins this chain with the design-data
 * server module to open a revision in the vault explorer. Intermediate COM objects are wrapped in
 * ComObjectReleaser inside using blocks, so each is disposed once the next object has been
 * obtained.
 */
using System;
using System.Runtime.InteropServices;
using Melnotro.Edp.Classes.Utils;
using Melnotro.Edp.Interfaces.DataHelpers;
using DXP;
using Rt_EDMS;
using Rt_EDesignData;

namespace Melnotro.Edp.Classes.DataHelpers;

public partial class VaultHelperService : IVaultHelperService
{
    private delegate int EDMS_InterfaceEntry(out IntPtr ptr);

    /// <summary>
    /// Zero until a load succeeds; a failed load is retried on the next call, and once set, the
    /// library is reused for the life of this instance.
    /// </summary>
    private IntPtr edmsInterfaceLibraryHandle;

    private IEDesignDataInterface? GetDesignDataServer()
    {
        return GlobalVars.Client.GetServerModuleByName("EDesignData") as IEDesignDataInterface;
    }

    public IEDMS_VaultManager? GetVaultManager()
    {
        IEDMS_VaultManager? vaultManager = null;
        if (edmsInterfaceLibraryHandle == IntPtr.Zero)
            edmsInterfaceLibraryHandle = WindowsAPI.LoadLibrary(DXP.Utils.MelnotroSystemPath + "EDMSInterface.dll");
        if (edmsInterfaceLibraryHandle != IntPtr.Zero)
        {
            // The export is looked up on every call; a return code of 0 means success, and the out
            // pointer is then wrapped as a managed COM object.
            EDMS_InterfaceEntry interfaceEntry = (EDMS_InterfaceEntry)WindowsAPI.GetFunctionAddress(edmsInterfaceLibraryHandle, "API_GetEDMS_VaultManager", typeof(EDMS_InterfaceEntry));
            if (interfaceEntry(out IntPtr ptr) == 0)
            {
                vaultManager = Marshal.GetObjectForIUnknown(ptr) as IEDMS_VaultManager;
            }
        }
        return vaultManager;
    }

    public IEDMS_Vault? GetVaultByGUID(string vaultGuid)
    {
        IEDMS_VaultManager? vaultManager = GetVaultManager();
        if (vaultManager == null)
        {
            return null;
        }
        using (ComObjectReleaser vaultManagerReleaser = new ComObjectReleaser(vaultManager))
        {
            return vaultManager.GetInstalledVaultByGUID(vaultGuid);
        }
    }

    public IULB_ItemRevision? GetItemRevisionByGuid(string vaultGuid, string revisionGuid)
    {
        IEDMS_Vault? vault = GetVaultByGUID(vaultGuid);
        // A disabled vault is treated like a missing one.
        if (vault == null || !vault.GetEnabled())
        {
            return null;
        }
        using (ComObjectReleaser vaultReleaser = new ComObjectReleaser(vault))
        {
            return vault.ItemRevisionByGUID(revisionGuid);
        }
    }

    public void ShowInVaultExplorer(string vaultGuid, string itemGuid, string revisionGuid)
    {
        IEDesignDataInterface? designDataServer = GetDesignDataServer();
        if (designDataServer == null)
        {
            return;
        }
        using ComObjectReleaser designDataReleaser = new ComObjectReleaser(designDataServer);
        // The revision supplies the folder GUID that the explorer call needs alongside the
        // caller's GUIDs.
        IULB_ItemRevision? itemRevision = GetItemRevisionByGuid(vaultGuid, revisionGuid);
        if (itemRevision == null)
        {
            return;
        }
        using ComObjectReleaser itemRevisionReleaser = new ComObjectReleaser(itemRevision);
        IEDesignData_ReleaseManager? releaseManager = designDataServer.GetState_ReleaseManager();
        if (releaseManager == null)
        {
            return;
        }
        using ComObjectReleaser releaseManagerReleaser = new ComObjectReleaser(releaseManager);
        releaseManager.ShowInVaultExplorer(vaultGuid, itemRevision.GetFolderGUID(), itemGuid, revisionGuid);
    }
}
