/*
 * Searches the part search plugin for parts that have simulation models and tests those models
 * against the given pins. Parts are tried in the order of the base class's name suggestions. For
 * each part, the component's first simulation in a fixed vault is found, downloaded and tested,
 * and the first complete match is returned. If nothing matches, or cancellation stops the loop,
 * the best-percentage result kept by the base class is returned instead.
 */
using Melnotro.Edp.Classes.ComponentService;
using Melnotro.Edp.Interfaces.ComponentService.Data;
using Melnotro.Edp.UI.Wrappers.SCH;
using Melnotro.Edp.PartSearch.Interfaces;
using Melnotro.Edp.PartSearch.Interfaces.Models;
using SimModel.Infrastructure;
using SimModel.Models;

namespace SimModel.Repositories.SchRepositories.AutoAssign
{
    public class AutoAssignOctopart : AutoAssignBase
    {
        public override async Task<ModelSearchResult> TryFindModelAsync(string searchName, List<string> pinNames, CancellationToken cancellationToken)
        {
            // If the plugin server fails to start or exposes no instance, no search is made.
            if (!DXP.GlobalVars.Client.StartServer("Melnotro.Edp.PartSearch.Plugin") || PartSearchEntry.Instance == null)
            {
                return ModelSearchResult.EmptyResult;
            }   

            var parts = await PartSearchEntry.Instance.GetPartsWithOptionsAsync(new SelectPartOptions
            {
                SearchString = searchName,
                HasSimulation = true
            });

            List<string> names = parts.Select(x => x.PartNumber).ToList();

            // This reset happens before any candidate is tried. GetSearchResultWithMaxPercentage
            // at the end chooses among the results that TryFindModelAndKeepResultAsync keeps from
            // here on.
            ClearSearchResultsAndHistory();

            List<string> suggestedNames = await GetSuggestedNamesAsync(searchName, names);

            foreach (string componentName in suggestedNames)
            {
                // Cancellation is checked before each part and again after each download, so a
                // completed download is not tested once cancellation has been requested.
                if (cancellationToken.IsCancellationRequested)
                {
                    break;
                }

                // Suggested names are matched back to parts by exact part number, using only the
                // first such part; parts whose lookup did not succeed are skipped.
                PartSearchDialogModel? part = parts.FirstOrDefault(x => x.PartNumber == componentName);
                if (part?.IsSuccess != true)
                {
                    continue;
                }

                // Every lookup and download in this search uses this one vault GUID.
                const string vaultGuid = "B7D15EC3-160A-466F-A46C-7801FE6295A7";
                string? itemGuid = part.ContentVaultItemGuid;

                // Parts that have no vault item GUID are skipped.
                if (string.IsNullOrEmpty(vaultGuid) || string.IsNullOrEmpty(itemGuid))
                {
                    continue;
                }

                string? modelGuid = await TryFindSimulationInComponentAsync(vaultGuid, itemGuid);

                if (string.IsNullOrEmpty(modelGuid))
                {
                    continue;
                }

                ModelSelectionResult result = await TryDownloadModelFromServerAsync(vaultGuid, modelGuid);

                if (!result.Success)
                {
                    continue;
                }                

                if (cancellationToken.IsCancellationRequested)
                {
                    break;
                }

                string modelNameForCandidate = "Octopart: Model Candidate " + componentName;

                ModelSearchResult candidate = await TryFindModelAndKeepResultAsync(result.ModelPath, result.ModelName, result.ModelType, pinNames, modelNameForCandidate);

                // A complete match ends the search at once; partial matches stay kept for the
                // final pick.
                if (candidate.CompleteSuccess)
                {
                    return candidate;
                }
            }

            return GetSearchResultWithMaxPercentage();
        }

        /// <summary>
        /// Gets the item's latest revision in the installed vault, asks the component service for
        /// that revision's details and returns the first simulation's GUID. A missing vault,
        /// revision, detail record or simulation list gives null.
        /// </summary>
        private async Task<string?> TryFindSimulationInComponentAsync(string vaultGuid, string itemGuid)
        {
            var vault = EDP.Utils.GetVaultManager().GetInstalledVaultByGUID(vaultGuid);

            if (vault == null)
            {
                return null;
            }

            var itemRevision = await vault.GetLastItemRevisionAsync(itemGuid);

            if (itemRevision == null)
            {
                return null;
            }

            var componentService = new ComponentService();

            var component = new SpecificationVaultComponent(vaultGuid, itemRevision.GetGUID());

            var details = await componentService.GetComponentDetailAsync(component);

            return details?.Simulations?.FirstOrDefault()?.Guid;
        }
    }
}
