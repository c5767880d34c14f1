/*
 * Resolves component details for a vault specification, either through a lazily created online
 * vault service or, when the vault is in offline mode, from the local component search cache. Both
 * entry points first run CheckSpecification, which rejects bad input and reports the mode. On the
 * offline path, the cache supplies the vault name and the revision's child item revisions. Those
 * revisions are split by content-type GUID into symbols, footprints and simulations. Each is
 * paired with the first matching library file in its cached Released folder.
 */
namespace Melnotro.Edp.Classes.ComponentService
{
    using Melnotro.Dxp.Classes;
    using Melnotro.Edp.Interfaces.ComponentService.Data;
    using Melnotro.Edp.Classes.Vault;
    using Rt_EDMS;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;

    public class ComponentServiceByCachedVault : ISpecification
    {
        /// <summary>
        /// Built only on the first online request, so purely offline use never constructs
        /// ComponentServiceByVault; the default Lazy mode creates it at most once across threads.
        /// </summary>
        private readonly Lazy<ISpecification> componentServiceByVault = new Lazy<ISpecification>(() => new ComponentServiceByVault());


        /// <summary>
        /// Validation runs before the mode branch, so invalid input throws even when the vault
        /// service would have handled it.
        /// </summary>
        public ComponentDetails GetComponentDetail(SpecificationComponent specification)
        {
            bool offlineMode;

            CheckSpecification(specification, out offlineMode);
            if (!offlineMode)
            {
                return componentServiceByVault.Value.GetComponentDetail(specification);
            }

            var cache = EDP.Utils.GetComponentSearchCache();
            return GetComponentDetails(specification as SpecificationVaultComponent, cache);
        }

        /// <summary>
        /// Only the online branch awaits; the offline branch reads the cache and file system
        /// synchronously and returns a completed task.
        /// </summary>
        public async Task<ComponentDetails> GetComponentDetailAsync(SpecificationComponent specification)
        {
            bool offlineMode;

            CheckSpecification(specification, out offlineMode);
            if (!offlineMode)
            {                
                return await componentServiceByVault.Value.GetComponentDetailAsync(specification);
            }           

            var cache = EDP.Utils.GetComponentSearchCache();
            return GetComponentDetails(specification as SpecificationVaultComponent, cache);
        }      

        /// <summary>
        /// Checks run in a fixed order and the first failure throws ArgumentException: wrong type
        /// (including null, since the 'as' cast yields null), then empty VaultGuid, then empty
        /// RevisionGuid. offlineMode is assigned only after all checks pass.
        /// </summary>
        private void CheckSpecification(SpecificationComponent specification, out bool offlineMode)
        {
            var vaultSpecification = specification as SpecificationVaultComponent;       
            if (vaultSpecification == null)
            {
                throw new ArgumentException("Specification must be of type SpecificationVaultComponent");                    
            }

            if (String.IsNullOrEmpty(vaultSpecification.VaultGuid))
            {
                throw new ArgumentException("VaultGuid cannot be null or empty");
            }

            if (String.IsNullOrEmpty(vaultSpecification.RevisionGuid))
            {
                throw new ArgumentException("RevisionGuid cannot be null or empty");
            }

            offlineMode = VaultUtils.IsOfflineVaultMode(vaultSpecification.VaultGuid);
        }

        private ComponentDetails GetComponentDetails(SpecificationComponent specification, RT_ComponentSearch.IComponentSearchCache cache)
        {
            var vaultSpecification = specification as SpecificationVaultComponent;
            var vaultGuid = vaultSpecification.VaultGuid;
            var revisionGuid = vaultSpecification.RevisionGuid;

            string vaultName;
            // A vault the cache does not know still yields details, labelled "<Unknown>" instead
            // of failing.
            string source = cache.GetVaultInfo(vaultGuid, out vaultName)
                            ? vaultName
                            : "<Unknown>";
            var itemRevLinkList = new List<IULB_ItemRevision>();
            // When none of the three Include flags is set, no links are read and every preview
            // list comes back empty.
            if (specification.IncludeSymbols || specification.IncludeFootprints || specification.IncludeSimulations)
            {                        
                // Each link is resolved to the child revision it points at, which may sit in
                // another vault given by the link's own child vault GUID.
                itemRevLinkList = cache.GetItemRevisionLinkList(vaultGuid, revisionGuid).GetEnumerable<IULB_ItemRevisionLink>()
                .ToList()
                .Select(link => cache.GetItemRevision(link.GetChildVaultGUID(), link.GetChildItemRevisionGUID()))
                .ToList();
            }

            // A category is filtered only when its flag is set, e.g. IncludeSymbols alone leaves
            // footprints and simulations empty even though all linked revisions were loaded.
            var symbolRevisions = specification.IncludeSymbols ? GetSymbols(itemRevLinkList).ToList() : new List<IULB_ItemRevision>();
            var footprintRevisions = specification.IncludeFootprints ? GetFootprints(itemRevLinkList).ToList() : new List<IULB_ItemRevision>();
            var simulationRevisions = specification.IncludeSimulations ? GetSimulations(itemRevLinkList).ToList() : new List<IULB_ItemRevision>();

            // Files are looked up under the parent vaultGuid, not the child link's vault, and a
            // missing file leaves the preview path null.
            var symbolPreviewsIndexes = symbolRevisions
                .Select(r => CreatePreviewModel(r, GetSchRevisionFile(cache, vaultGuid, r.GetGUID())))
                .ToList();

            var footprintPreviewsIndexes = footprintRevisions
                .Select(r => CreatePreviewModel(r, GetPcbRevisionFile(cache, vaultGuid, r.GetGUID())))
                .ToList();

            var simulationPreviewsIndexes = simulationRevisions
                .Select(r => CreatePreviewModel(r, GetSimRevisionFile(cache, vaultGuid, r.GetGUID())))
                .ToList();

            // vaultGuid already passed the non-empty check, so this is true on this path.
            bool connectedVaultMode = !String.IsNullOrEmpty(vaultGuid);
            return new ComponentDetails(symbolPreviewsIndexes, footprintPreviewsIndexes, simulationPreviewsIndexes, connectedVaultMode)
            {
                Source = source
            };
        }    

        /// <summary>
        /// The three filters differ only in the fixed content-type GUID they match, compared as
        /// exact strings with ==, so case matters.
        /// </summary>
        private IEnumerable<IULB_ItemRevision> GetSymbols(IEnumerable<IULB_ItemRevision> revisions)
        {
            return revisions.Where(r => r.GetContentTypeGUID() == "CB22DA24-E317-11DF-B822-12313F0024A2");
        }
        private IEnumerable<IULB_ItemRevision> GetFootprints(IEnumerable<IULB_ItemRevision> revisions)
        {
            return revisions.Where(r => r.GetContentTypeGUID() == "CB09A478-E317-11DF-B822-12313F0024A2");
        }
        private IEnumerable<IULB_ItemRevision> GetSimulations(IEnumerable<IULB_ItemRevision> revisions)
        {
            return revisions.Where(r => r.GetContentTypeGUID() == "CB8A2ED6-E317-11DF-B822-12313F0024A2");
        }

        private PreviewModel CreatePreviewModel(IULB_ItemRevision revision, string path)
        {
            // The path is already known, so the preview's lazy loader just returns a completed
            // task and does no further I/O.
            return new PreviewModelVault(revision, new Lazy<Task<string>>(() => Task.FromResult(path)));
        }               

        private string GetPcbRevisionFile(RT_ComponentSearch.IComponentSearchCache cache, string vaultGuid, string revisionGuid)
        {
            return GetRevisionFile(cache, vaultGuid, revisionGuid, "*.PcbLib");
        }

        private string GetSchRevisionFile(RT_ComponentSearch.IComponentSearchCache cache, string vaultGuid, string revisionGuid)
        {
            return GetRevisionFile(cache, vaultGuid, revisionGuid, "*.schlib");
        }

        private string GetSimRevisionFile(RT_ComponentSearch.IComponentSearchCache cache, string vaultGuid, string revisionGuid)
        {
            return GetRevisionFile(cache, vaultGuid, revisionGuid, "*.SimModel");
        }

        /// <summary>
        /// For revisionFolderPath R and pattern "*.PcbLib" this searches only R\Released, without
        /// subfolders, and returns the first match. It returns null when the cache has no folder,
        /// when Released is absent, or when nothing matches.
        /// </summary>
        private string GetRevisionFile(RT_ComponentSearch.IComponentSearchCache cache, string vaultGuid, string revisionGuid, string extension)
        {                   
            var revisionFolderPath = cache.GetRevisionFolderPath(vaultGuid, revisionGuid);
            if (revisionFolderPath == null)
            {
                return null;
            }

            var releasedFolderPath = Path.Combine(revisionFolderPath, "Released");

            if (!Directory.Exists(releasedFolderPath))
            {
                return null;
            }

            return Directory.GetFiles(releasedFolderPath, extension).FirstOrDefault();             
        }
    }
}
