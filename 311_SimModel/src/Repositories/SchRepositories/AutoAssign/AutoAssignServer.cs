/*
 * Looks for a simulation model among the simulation revisions of the vault the user is logged
 * into. Revisions are grouped by display name, and the names are ranked by the base class's
 * suggestions. Every revision under each suggested name is downloaded and tested against the pins,
 * and the first complete match is returned; otherwise the best kept result is returned.
 */
using SimModel.Infrastructure;
using SimModel.Models;

namespace SimModel.Repositories.SchRepositories.AutoAssign
{
    public class AutoAssignServer : AutoAssignBase
    {
        public override async Task<ModelSearchResult> TryFindModelAsync(string searchName, List<string> pinNames, CancellationToken cancellationToken)
        {
            Rt_EDMS.IEDMS_Vault? loggedinVault = SimUtils.GetLoggedinVault();

            // Without a logged-in vault, nothing is searched and an empty result is returned.
            if (loggedinVault == null)
            {
                return ModelSearchResult.EmptyResult;
            }

            string vaultName = loggedinVault.GetHRID();

            Dictionary<string, List<string>> revisionsByNameDictionary = await GetSimulationRevisionsAsync(loggedinVault);

            ClearSearchResultsAndHistory();

            List<string> modelNames = revisionsByNameDictionary.Keys.ToList();

            List<string> suggestedNames = await GetSuggestedNamesAsync(searchName, modelNames);

            foreach (string name in suggestedNames)
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    break;
                }
                
                // Suggested names that are not among the revision names are skipped.
                if (!revisionsByNameDictionary.TryGetValue(name, out List<string>? revisionGuids))
                {
                    continue;
                }

                foreach (string itemRevisionGuid in revisionGuids)
                {
                    ModelSelectionResult result = await TryDownloadModelFromServerAsync(loggedinVault, itemRevisionGuid);

                    if (!result.Success)
                    {
                        continue;
                    }

                    // This break leaves only the inner loop; the outer loop's check on its next
                    // pass then ends the search.
                    if (cancellationToken.IsCancellationRequested)
                    {
                        break;
                    }
                    
                    // For example, vault "Lib" and model "DiodeA" give "Server Lib: Model
                    // Candidate DiodeA".
                    string modelNameForCandidate = $"Server {vaultName}: Model Candidate {result.ModelName}";

                    ModelSearchResult candidate = await TryFindModelAndKeepResultAsync(result.ModelPath, result.ModelName, result.ModelType, pinNames, modelNameForCandidate);

                    if (candidate.CompleteSuccess)
                    {
                        return candidate;
                    }
                }
            }

            return GetSearchResultWithMaxPercentage();
        }

        /// <summary>
        /// Maps each display name, without the revision id, to the GUIDs of all revisions that
        /// share it, in the order the vault returns them. Revisions with an empty name are dropped,
        /// so two revisions named "X" give one key holding two GUIDs.
        /// </summary>
        private async Task<Dictionary<string, List<string>>> GetSimulationRevisionsAsync(Rt_EDMS.IEDMS_Vault vault)
        {
            Dictionary<string, List<string>> result = new Dictionary<string, List<string>>();

            var revisions = await vault.GetAllSimulationRevisionsAsync();

            foreach (var revision in revisions)
            {
                string nameAndDescription = DXP.Utils.GetRevisionDisplayName(revision, includeRevisionId: false);

                if (string.IsNullOrEmpty(nameAndDescription))
                {
                    continue;
                }

                string revisionGuid = revision.GetGUID();

                if (!result.ContainsKey(nameAndDescription))
                {
                    result.Add(nameAndDescription, new List<string> { revisionGuid });
                }
                else
                {
                    result[nameAndDescription].Add(revisionGuid);
                }
            }

            return result;
        }
    }
}
