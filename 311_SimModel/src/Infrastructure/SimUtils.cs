using Rt_AdvSim;
using Rt_EDMS;
using SimModel.DataModels.ImplementationFiles;
using SimModel.Models;

namespace SimModel.Infrastructure;

/// <summary>
/// The simulation model editor's helpers, written from their callers: the signed-in server, the
/// preferences' model folder, the vault cache, the content vault, the simulation library files and
/// a model downloaded from a server.
/// </summary>
public static class SimUtils
{
    /// <summary>The content vault the part search's models come from.</summary>
    private const string ContentVaultGuid = "B7D15EC3-160A-466F-A46C-7801FE6295A7";

    /// <summary>Simulation library files: the model editor's file filter (*.MDL;*.CKT;*.LIB;*.CIR).</summary>
    private static readonly string[] SimulationLibraryExtensions = { ".mdl", ".ckt", ".lib", ".cir" };

    /// <summary>
    /// Folds the full-width forms of ASCII characters (U+FF01..U+FF5E, as a multi-byte code page's
    /// input gives them) back to ASCII, so a netlist template's '@', '%', '#' and names read as written.
    /// </summary>
    public static void FixMBCSCharacter(ref string text)
    {
        if (string.IsNullOrEmpty(text))
            return;
        var chars = text.ToCharArray();
        for (int i = 0; i < chars.Length; i++)
        {
            if (chars[i] >= '\uFF01' && chars[i] <= '\uFF5E')
                chars[i] = (char)(chars[i] - 0xFEE0);
        }
        text = new string(chars);
    }

    /// <summary>The global simulation model folder of the simulation preferences; empty without the server.</summary>
    public static string GetSimPreferencesModelPath() =>
        (DXP.GlobalVars.Client?.GetServerModuleByName("SIM") as ISimSupportPreferences)?.GetModelPath() ?? string.Empty;

    /// <summary>The enterprise vault of the signed-in server; null with no session.</summary>
    public static IEDMS_Vault? GetLoggedinVault()
    {
        var manager = EDP.Utils.GetDXPServerManager();
        if (string.IsNullOrEmpty(manager?.GetSessionID()))
            return null;
        return manager.GetEnterpriseVault();
    }

    public static string GetLoggedinVaultName() => GetLoggedinVault()?.GetHRID() ?? string.Empty;

    /// <summary>Whether the file lies in the vault file cache's folder.</summary>
    public static bool IsVaultCacheFile(string filePath)
    {
        string cachePath = EDP.Utils.GetEDMS_VaultFileCache()?.GetCacheBasePath();
        return !string.IsNullOrEmpty(filePath) && !string.IsNullOrEmpty(cachePath)
               && filePath.StartsWith(cachePath, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>Whether the library name is the content vault's.</summary>
    public static bool IsMelnotroContentVault(string libraryName)
    {
        string contentVaultName = EDP.Utils.GetVaultManager()?.GetInstalledVaultByGUID(ContentVaultGuid)?.GetHRID();
        return !string.IsNullOrEmpty(libraryName) && string.Equals(libraryName, contentVaultName, StringComparison.OrdinalIgnoreCase);
    }

    public static bool IsSimulationLibraryFileType(string fileName) =>
        SimulationLibraryExtensions.Contains(Path.GetExtension(fileName ?? string.Empty), StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// Reads a simulation model a server revision keeps in the vault cache (its implementation file,
    /// an INI file naming the model and its model file beside it): the model with the implementation
    /// file; false when the file names no model.
    /// </summary>
    public static bool TryGetCachedModelFromServer(string libraryIdentifier, string modelPath, int modelType, string filePath, out ModelSelectionResult modelSelectionResult)
    {
        var implementationFile = new SimImplementationFile();
        if (string.IsNullOrEmpty(filePath) || !implementationFile.ImportFromIniFile(filePath))
        {
            modelSelectionResult = ModelSelectionResult.EmptyResult;
            return false;
        }

        string modelFilePath = string.IsNullOrEmpty(implementationFile.ModelFilename)
            ? modelPath
            : Path.Combine(Path.GetDirectoryName(filePath) ?? string.Empty, implementationFile.ModelFilename);
        modelSelectionResult = new ModelSelectionResult(true, implementationFile.ModelName, modelType, modelFilePath, libraryIdentifier, implementationFile);
        return true;
    }
}
