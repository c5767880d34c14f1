/*
 * Schematic-side repository that lets the user pick a simulation model for a component from one of
 * four sources, and that can auto-assign one by name. TrySelectModel runs only the branch for the
 * given source: the server through component search and the vault file cache, a library through
 * component search and the integrated library manager, part search through a fixed content vault,
 * or a local file dialog. A branch that yields nothing falls back to the base repository's
 * selection. TryFindModelAsync builds a fresh auto-assign strategy for the source on every call.
 */
using System.IO;
using SimModel.DataModels.ImplementationsData;
using SimModel.DataModels.ImplementationsData.SchImplementationsData;
using SimModel.Infrastructure;
using SimModel.Models;
using SimModel.Models.Parts;
using Melnotro.Edp.PartSearch.Interfaces;
using Rt_EDMS;
using Rt_Schematic;
using RT_ComponentSearch;
using RT_IntegratedLibrary;
using SimModel.Repositories.SchRepositories.AutoAssign;
using RT_Library;
using Melnotro.Edp.Interfaces.ComponentService.Data;
using Melnotro.Edp.PartSearch.Interfaces.Models;
using Melnotro.Edp.Classes.ComponentService;

namespace SimModel.Repositories.SchRepositories;

public class SchRepository : BaseRepository
{
    /// <summary>
    /// Passed to the library manager's model browser as the accepted data file types, one per line.
    /// </summary>
    private const string DataFileTypes = "CKT\r\nMDL";
    private const string SimLibFilterName = "Simulation Libraries";
    private const string SimLibFilterExtensions = "*.MDL;*.CKT;*.LIB;*.CIR";
    /// <summary>
    /// Fixed vault GUID under which parts chosen in the part search dialog are looked up.
    /// </summary>
    private const string ContentVaultGuid = "B7D15EC3-160A-466F-A46C-7801FE6295A7";

    public SchRepository(ImplementationData implementationData, TModelEditContext context)
        : base(implementationData)
    {
        this.Context = context;
    }

    /// <summary>
    /// The base data is cast with as, so this is null when the repository holds another kind of
    /// implementation data.
    /// </summary>
    protected SchImplementationData ImplementationData => base.ImplementationData as SchImplementationData;

    public override SchSymbolPartPreviewInfo GetCurrentPartInfo(PartModel part) =>
        GetCurrentPartInfo(part, this.ImplementationData.Component);

    public override ModelSelectionResult TrySelectModel(ModelSource source)
    {
        var modelLocation = this.ImplementationData.ModelLocation;
        var name = string.Empty;
        var libraryPath = string.Empty;
        // -1 is passed on as the model type wherever no type is known.
        var type = -1;

        if (source == ModelSource.Server)
        {
            // In the server branch libraryPath is still empty and type is still -1, so the
            // download receives them unchanged.
            if (EDP.Utils.GetComponentSearch().TrySelectModel("SIM", out var modelInfo)
                && TryDownloadModelFromServer(
                    modelLocation,
                    libraryPath,
                    type,
                    modelInfo.VaultGUID,
                    modelInfo.ItemGUID,
                    modelInfo.RevisionGUID,
                    out var modelSelectionResult))
            {
                return modelSelectionResult;
            }

            return base.TrySelectModel(source);
        }

        // In the library branch, the chosen library path replaces modelLocation, and that new
        // value is also stored in the result.
        if (source == ModelSource.Library && EDP.Utils.GetComponentSearch().TrySelectSimModel(modelLocation, out var modelSel))
        {
            modelLocation = modelSel.LibraryPath;
            var itemId = modelSel.DesignItemID;
            var integratedLibraryManager = EDP.Utils.LoadIntegratedLibraryManager();
            // A library with SIM models for the item uses its first model. A non-integrated
            // library file is used directly, with the item ID as model name. An integrated library
            // without SIM models leaves the name empty, and the code falls through to the base
            // selection.
            if (integratedLibraryManager is not null && integratedLibraryManager.ModelCount(itemId, modelLocation, "SIM") > 0)
            {
                var kind = TLibIdentifierKind.eLibIdentifierKind_NameWithType;
                name = integratedLibraryManager.ModelName(itemId, modelLocation, "SIM", 0);
                libraryPath = integratedLibraryManager.FindModelLibraryPath(kind, modelLocation, itemId, name, "SIM");
            }
            else if (!string.Equals(Path.GetExtension(modelLocation), ".IntLib", StringComparison.CurrentCultureIgnoreCase))
            {
                name = itemId;
                libraryPath = modelLocation;
            }

            if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(libraryPath))
            {
                return new ModelSelectionResult(true, name, type, libraryPath, modelLocation, null, itemId);
            }
        }

        // The part-search plugin must start and expose its entry instance before the dialog can
        // open. Only the first simulation on the component's latest revision is downloaded, and
        // the item GUID is passed as null because a revision GUID is given.
        if (source == ModelSource.Octopart && DXP.GlobalVars.Client.StartServer("Melnotro.Edp.PartSearch.Plugin") && PartSearchEntry.Instance is not null)
        {
            var dialogModel = PartSearchEntry.Instance.ShowSelectPartWithOptionsDialog(new SelectPartOptions { HasSimulation = true });
            if (dialogModel.IsSuccess)
            {
                var vaultGuid = ContentVaultGuid;
                var itemGuid = dialogModel.ContentVaultItemGuid;
                if (!string.IsNullOrEmpty(vaultGuid)
                    && !string.IsNullOrEmpty(itemGuid)
                    && TryFindSimulationInComponent(vaultGuid, itemGuid, out var modelRevisionGuid)
                    && TryDownloadModelFromServer(modelLocation, libraryPath, type, vaultGuid, null, modelRevisionGuid, out var modelSelectionResult))
                {
                    return modelSelectionResult;
                }
            }
        }

        if (source == ModelSource.Local)
        {
            var ofd = new System.Windows.Forms.OpenFileDialog
            {
                Filter = $"{SimLibFilterName} ({SimLibFilterExtensions})|{SimLibFilterExtensions}",
                RestoreDirectory = true
            };

            using (ofd)
            {
                if (ofd.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return base.TrySelectModel(source);
                }

                libraryPath = ofd.FileName;

                // A file holding exactly one model or subcircuit is selected without asking.
                // Otherwise the library manager's browser lets the user pick one, filling name and
                // type by ref.
                if (this.IsSingleModel(libraryPath, ref name, ref type))
                {
                    return new ModelSelectionResult(true, name, type, libraryPath, modelLocation);
                }

                var integratedLibraryManager = EDP.Utils.LoadIntegratedLibraryManager();
                if ((integratedLibraryManager?.BrowseSimModelFromFile(libraryPath, ref name, ref type, DataFileTypes) ?? false) && !string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(libraryPath))
                {
                    return new ModelSelectionResult(true, name, type, libraryPath, modelLocation);
                }
            }
        }

        return base.TrySelectModel(source);
    }

    /// <summary>
    /// Finds the item's last revision in the vault, asks the component service for that revision's
    /// details, and returns the GUID of the first listed simulation. Returns false when the vault,
    /// the revision or any simulation is missing.
    /// </summary>
    private bool TryFindSimulationInComponent(string vaultGuid, string itemGuid, out string simulationRevisionGuid)
    {
        simulationRevisionGuid = null;

        var vaultService = EDP.Utils.GetVaultManager();
        var design = vaultService.GetInstalledVaultByGUID(vaultGuid);

        var lastRevision = design?.GetLastItemRevision(itemGuid);
        if (lastRevision is null)
        {
            return false;
        }

        var componentService = new ComponentService();
        var componentIdentifier = new SpecificationVaultComponent(vaultGuid, lastRevision.GetGUID());

        var details = componentService.GetComponentDetail(componentIdentifier);
        var simulationRevision = details?.Simulations?.FirstOrDefault();
        simulationRevisionGuid = simulationRevision?.Guid;
        return !string.IsNullOrEmpty(simulationRevisionGuid);
    }

    private bool TryDownloadModelFromServer(string libraryIdentifier, string modelPath, int modelType, string vaultGuid, string itemGuid, string revisionGuid,
        out ModelSelectionResult modelSelectionResult)
    {
        var VaultManager = EDP.Utils.GetVaultManager();
        var Vault = VaultManager.GetInstalledVaultByGUID(vaultGuid);
        // An empty revision GUID selects the item's latest revision; otherwise the exact revision
        // is used.
        var itemRevision = string.IsNullOrEmpty(revisionGuid) ? Vault?.GetLastItemRevision(itemGuid) : Vault?.ItemRevisionByGUID(revisionGuid);
        // Only released files are requested from the cache.
        var fileResult = EDP.Utils.GetEDMS_VaultFileCache().GetItemRevisionCachedFilesPath(Vault, itemRevision, TULB_ReleasedFileType.eReleasedFileType_Released);
        if (fileResult.GetSuccess())
        {
            string filePath = fileResult.GetFilePath();
            return SimUtils.TryGetCachedModelFromServer(libraryIdentifier, modelPath, modelType, filePath, out modelSelectionResult);
        }

        modelSelectionResult = ModelSelectionResult.EmptyResult;
        return false;
    }

    private bool IsSingleModel(string fileName, ref string modelName, ref int modelType)
    {
        SimDataEngineImports.CollectAllModelsAndSubckts(fileName, out var modelNames, out var modelTypes);
        // Counting the shorter of the two lists means a name with no matching type does not count
        // as a single model.
        var count = Math.Min(modelNames.Count, modelTypes.Count);
        if (count != 1)
        {
            return false;
        }

        modelName = modelNames.First();
        modelType = modelTypes.First();
        return true;
    }

    /// <summary>
    /// An empty name or an unknown source returns the empty result without searching. A new
    /// strategy is created on each call, so search results and history never carry over between
    /// calls.
    /// </summary>
    public async Task<ModelSearchResult> TryFindModelAsync(string searchName, List<string> pinNames, CancellationToken cancellationToken, ModelSource source)
    {
        if (string.IsNullOrEmpty(searchName))
        {
            return ModelSearchResult.EmptyResult;
        }

        var autoAssignService = source switch
        {
            ModelSource.Local => new AutoAssignLocal() as IAutoAssign,
            ModelSource.Library => new AutoAssignLibrary() as IAutoAssign,
            ModelSource.Server => new AutoAssignServer() as IAutoAssign,
            ModelSource.Octopart => new AutoAssignOctopart() as IAutoAssign,
            _ => null
        };

        if (autoAssignService is null)
        {
            return ModelSearchResult.EmptyResult;
        }

        return await autoAssignService.TryFindModelAsync(searchName, pinNames, cancellationToken);
    }
}
