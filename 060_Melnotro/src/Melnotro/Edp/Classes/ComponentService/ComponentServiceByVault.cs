/*
 * Builds ComponentDetails for components stored in a vault. It finds the vault by GUID, asks it
 * for the component of a revision, and turns each symbol, footprint and simulation revision into a
 * preview model that carries a local library file path. Paths come from the vault file cache,
 * which reports a folder for a revision's files, and the first file matching the kind's pattern
 * under its Released subfolder is chosen. The async paths defer this lookup through a Lazy task,
 * so no cache request runs until a preview's path is first read. The specification-filtered
 * overload resolves paths at once but still wraps them in completed tasks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Dxp.Classes;
using static Melnotro.Edp.Classes.Extensions;
using Melnotro.Edp.Classes.Vault;
using Melnotro.Edp.Interfaces.ComponentService.Data;
using Rt_EDMS;

namespace Melnotro.Edp.Classes.ComponentService;

public partial class ComponentServiceByVault : ISpecification
{
    /// <summary>
    /// CheckSpecification throws ArgumentException before any vault request is made. When the
    /// revision has no component, the result is the not-loaded placeholder from
    /// GetComponentDetails.
    /// </summary>
    public async Task<ComponentDetails> GetComponentDetailAsync(SpecificationComponent specification)
    {
        CheckSpecification(specification, out var vault, out var revisionGuid);

        // This cast cannot fail, because CheckSpecification has already rejected every other type.
        var specificationVaultComponent = (SpecificationVaultComponent)specification;
        
        var component = await GetFirstComponent(vault, specificationVaultComponent.RevisionGuid!);

        return GetComponentDetails(vault, component);
    }

    /// <summary>
    /// Builds details for a single footprint revision. It passes null as the first preview list and
    /// the lazy footprint preview as the second. isVaultComponent depends only on whether vaultGuid
    /// is non-empty.
    /// </summary>
    public ComponentDetails GetDetailsForFootPrintRevision(string vaultGuid, IULB_ItemRevision revision)
    {
        var vault = VaultUtils.GetVaultByGuid(vaultGuid);
        // A one-element list, so that the footprint goes through the same lazy CreatePreviewModel
        // path used for whole components.
        var previewModels = new List<IULB_ItemRevision> {revision}
            .Select(f => CreatePreviewModel(vault, f, GetPcbRevisionFileAsync)).ToList();
        
        var isVaultComponent = !string.IsNullOrEmpty(vaultGuid);
        
        return new ComponentDetails(null, previewModels, isVaultComponent)
        {
            Source = vault.GetHRID()
        };
    }


    /// <summary>
    /// The checks run in a set order: type first, then a non-empty revision GUID, and only then the
    /// vault lookup. An invalid specification therefore never reaches VaultUtils.
    /// </summary>
    private void CheckSpecification(SpecificationComponent specification, out IEDMS_Vault vault,
        out string? revisionGuid)
    {
        var specificationVaultComponent = specification as SpecificationVaultComponent;

        if (specificationVaultComponent == null)
        {
            throw new ArgumentException("Specification must be of type SpecificationVaultComponent");
        }
        
        if (string.IsNullOrEmpty(specificationVaultComponent.RevisionGuid))
        {
            throw new ArgumentException("RevisionGuid cannot be null or empty");
        }
        
        revisionGuid =  specificationVaultComponent.RevisionGuid;
        vault = VaultUtils.GetVaultByGuid(specificationVaultComponent.VaultGuid);
    }
    /// <summary>
    /// Turns the vault's callback-style GetComponentsByRevision into a task. It returns null when
    /// the request yields no result or the result has no first component.
    /// </summary>
    private async Task<IULB_Component?> GetFirstComponent(IEDMS_Vault vault, string revisionGuid)
    {
        var components = await vault.
            RequestAsync<IULB_ComponentsResult, string>((p, f, c, s) => vault.GetComponentsByRevision(p, f, c, s),
                revisionGuid);
        
        return components.GetResult()?.GetFirst();
    }

    /// <summary>
    /// Reads all three kinds of revision, and each preview resolves its file path lazily.
    /// isVaultComponent is taken from the vault's own GUID, not from the specification.
    /// </summary>
    private ComponentDetails GetComponentDetails(IEDMS_Vault vault, IULB_Component? component)
    {
        if(component is null) 
            return ComponentDetails.GetNotLoadedDetails();
        
        var footprints = component.GetFootprints().GetEnumerable<IULB_ItemRevision>().ToList();
        var symbols    = component.GetSymbols().GetEnumerable<IULB_ItemRevision>().ToList();
        var sims       = component.GetSimulations().GetEnumerable<IULB_ItemRevision>().ToList();
        
        var schPreviews = symbols.Select(s => CreatePreviewModel(vault, s, GetSchRevisionFileAsync)).ToList();
        var pcbPreviews = footprints.Select(f => CreatePreviewModel(vault, f, GetPcbRevisionFileAsync)).ToList();
        var simPreviews = sims.Select(s => CreatePreviewModel(vault, s, GetSimRevisionFileAsync)).ToList();
        var isVaultComponent = !string.IsNullOrEmpty(vault.GetVaultGUID());

        return new ComponentDetails(schPreviews, pcbPreviews, simPreviews, isVaultComponent)
        {
            Source = vault.GetHRID()
        };
    }

    /// <summary>
    /// Reads only the kinds whose Include flag is set. Kinds that are not requested stay null
    /// rather than empty. Paths are resolved immediately through the blocking vault Request.
    /// </summary>
    private ComponentDetails GetComponentDetails(SpecificationComponent specification, IEDMS_Vault vault, IULB_Component? component)
    {
        List<IULB_ItemRevision>? footprints = null;
        List<IULB_ItemRevision>? symbols = null;
        List<IULB_ItemRevision>? sims = null;
        
        List<PreviewModel>? schPreviews = null;
        List<PreviewModel>? pcbPreviews = null;
        List<PreviewModel>? simPreviews = null;
        
        var revisions = new List<IULB_ItemRevision>();

        if (specification.IncludeFootprints)
        {
            footprints = component.GetFootprints()
                .GetEnumerable<IULB_ItemRevision>().ToList();
            
            revisions.AddRange(footprints);
        }

        if (specification.IncludeSymbols)
        {
            symbols = component.GetSymbols()
                .GetEnumerable<IULB_ItemRevision>().ToList();
            
            revisions.AddRange(symbols);
        }
        
        if (specification.IncludeSimulations)
        {
            sims = component.GetSimulations()
                .GetEnumerable<IULB_ItemRevision>().ToList();
            
            revisions.AddRange(sims);
        }

        // Previews are built only if at least one requested kind has a revision. Example:
        // IncludeFootprints alone with a component that has no footprints leaves pcbPreviews null
        // instead of an empty list.
        if (revisions.Any())
        {
            if (symbols is not null)
            {
                schPreviews = symbols.Select(revision => CreatePreviewModel(revision, GetSchRevisionFile(vault, revision.GetGUID()))).ToList();
            }

            if (footprints is not null)
            {
                pcbPreviews = footprints.Select(revision => CreatePreviewModel(revision, GetPcbRevisionFile(vault, revision.GetGUID()))).ToList();
            }

            if (sims is not null)
            {
                simPreviews = sims.Select(revision => CreatePreviewModel(revision, GetSimRevisionFile(vault, revision.GetGUID()))).ToList();
            }
        }

        var isVaultComponent = !string.IsNullOrEmpty(vault.GetVaultGUID());

        return new ComponentDetails(schPreviews, pcbPreviews, simPreviews, isVaultComponent)
        {
            Source = vault.GetHRID()
        };
    }

    
    /// <summary>
    /// getPath runs at most once, on the first access to the Lazy value. A null revision gives a
    /// null guid, and the file lookup then returns null.
    /// </summary>
    private PreviewModel CreatePreviewModel(IEDMS_Vault vault, IULB_ItemRevision? revision, Func<IEDMS_Vault, string?, Task<string>> getPath)
    {
        var guid = revision?.GetGUID();

        var lazyPath = new Lazy<Task<string?>>(() => getPath(vault, guid));

        return new PreviewModelVault(revision, lazyPath);
    }

    /// <summary>
    /// The path is already known here. Wrapping it in a completed task lets consumers treat eager
    /// and lazy previews the same way.
    /// </summary>
    private PreviewModel CreatePreviewModel(IULB_ItemRevision? revision, string? path)
    {
        return new PreviewModelVault(revision, new Lazy<Task<string?>>(() => Task.FromResult(path)));
    }

    /// <summary>
    /// Each kind uses a fixed search pattern: PcbLib for footprints, schlib for symbols, SimModel
    /// for simulations. The sync and async helpers of a pair differ only in how the vault is
    /// called.
    /// </summary>
    private string GetPcbRevisionFile(IEDMS_Vault vault, string revision)
    {
        return GetRevisionFile(vault, revision, "*.PcbLib");
    }

    private Task<string> GetPcbRevisionFileAsync(IEDMS_Vault vault, string revision)
    {
        return GetRevisionFileAsync(vault, revision, "*.PcbLib");
    }

    private string GetSchRevisionFile(IEDMS_Vault vault, string revision)
    {
        return GetRevisionFile(vault, revision, "*.schlib");
    }

    private Task<string> GetSchRevisionFileAsync(IEDMS_Vault vault, string revision)
    {
        return GetRevisionFileAsync(vault, revision, "*.schlib");
    }

    private string GetSimRevisionFile(IEDMS_Vault vault, string revision)
    {
        return GetRevisionFile(vault, revision, "*.SimModel");
    }

    private Task<string> GetSimRevisionFileAsync(IEDMS_Vault vault, string revision)
    {
        return GetRevisionFileAsync(vault, revision, "*.SimModel");
    }

    /// <summary>
    /// Returns null in three cases: an empty GUID, no cache result or folder, or no matching file.
    /// </summary>
    private async Task<string?> GetRevisionFileAsync(IEDMS_Vault vault, string? revisionGuid, string extension)
    {
        if (string.IsNullOrEmpty(revisionGuid))
            return null;
        
        var files = await vault.RequestAsync<IEDM_AsyncFileResult, string>((p, f, c, s) =>
                EDP.Utils.GetEDMS_VaultFileCache().GetCachedFilesForItemRevision(vault, p, f, c, s), revisionGuid);

        var path = files?.GetResult()?.GetFilePath();
        
        if (path is null)
            return null;
        
        // Example: a cache folder C:\cache\R is searched as C:\cache\R\Released for *.PcbLib.
        // Directory.GetFiles throws DirectoryNotFoundException if that Released folder does not
        // exist.
        return Directory.GetFiles(Path.Combine(path, "Released"), extension)
                    .FirstOrDefault();
    }

    /// <summary>
    /// A blocking twin of GetRevisionFileAsync with the same null rules, used by the eager
    /// overload.
    /// </summary>
    private string? GetRevisionFile(IEDMS_Vault vault, string? revisionGuid, string extension)
    {
        if (string.IsNullOrEmpty(revisionGuid))
            return null;
        
        var files = vault.Request<IEDM_AsyncFileResult, string>((p, f ,c , s) => 
            EDP.Utils.GetEDMS_VaultFileCache().GetCachedFilesForItemRevision(vault, p, f, c, s), revisionGuid);

        var path = files?.GetResult()?.GetFilePath();
        
        if (path is null)
            return null;
        
        return Directory.GetFiles(Path.Combine(path, "Released"), extension)
            .FirstOrDefault();
    }
}
