/*
 * Static helpers shared by the EDP code, in three groups. The first converts between integer board
 * coordinates (10000 per mil) and mils or millimetres, rounding display values to the user's
 * fractional digits. The second parses and formats unit strings, quoted name pairs, handles and
 * bus names. The third reaches host services. Native services come from DLLs in the system folder
 * found by GetMelnotroSystemPath: an exported factory is called and the returned COM pointer is
 * wrapped. Library handles and four EDMS managers sit in static fields so later calls reuse them.
 * Server modules are reached through the client, which starts the server first.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using Melnotro.Dxp.Classes;
using Melnotro.Edp.Classes.Vault;
using DXP;
using PCB;

using RT_Catalog2;
using RT_ClientServerInterface;
using RT_IntegratedLibrary;
using RT_PartSearch;
using RT_PCB;
using RT_SupplierManager;
using Rt_EDMS;

namespace EDP;

public class Utils
{
    /// <summary>
    /// File names are appended straight onto MelnotroSystemPath, which already ends in a separator.
    /// </summary>
    private const string EdmsLibraryName  = "EDMSInterface.dll";
    private const string IntegratedLibraryServerName = "IntegratedLibrary";
    private const string IntegratedLibraryName  = "IntegratedLibrary.dll";
    private const string LibraryInterfaceName = "LibraryInterface.dll";
    private const string ComponentConfiguratorManagerInterfaceName = "ComponentConfiguratorManager.dll";

    /// <summary>
    /// Computed once, when the type is first used; later calls never search the folders again.
    /// </summary>
    public static readonly string MelnotroSystemPath = GetMelnotroSystemPath();
    
    /// <summary>
    /// Each is filled by its Get method on the first non-null creation. A null result leaves the
    /// field null, so the next call tries again.
    /// </summary>
    private static IEDMS_AFSManager afsManager;
    private static IEDMS_VaultFileCache vaultFileCache;
    private static IEDMS_DXPServerManager dxpServerManager;
    private static IEDMS_VaultManager vaultManager;

    /// <summary>
    /// Zero means not yet loaded; CreateInterfaceFromLibrary loads the DLL then and stores the
    /// handle here. The five integrated-library getters share one handle, so that DLL is loaded
    /// only once.
    /// </summary>
    private static IntPtr integratedLibraryHandle = IntPtr.Zero;
    private static IntPtr edmsInterfaceLibraryHandle = IntPtr.Zero;
    private static IntPtr libraryInterfaceHandle = IntPtr.Zero;
    private static IntPtr configuratorManagerInterfaceHandle = IntPtr.Zero;

    /// <summary>
    /// Rounds halves away from zero, unlike Math.Round's default ties-to-even: 2.5 gives 3, -2.5
    /// gives -3, 2.4 gives 2.
    /// </summary>
    public static double Round(double num)
    {
        if (num > 0)
        {
            return Math.Floor(num + 0.5);
        }

        return Math.Ceiling(num - 0.5);
    }

    /// <summary>
    /// Holds the fractional digits for each unit and the matching power of ten used to scale before
    /// rounding.
    /// </summary>
    private sealed class Accuracy
    {
        #region Private members

        #region Initialization

        public Accuracy() => Initialize();

        private void Initialize()
        {
            // Three digits apply when there is no client API. They are also the fallback
            // ReadInteger gets when a key is missing from the file.
            var mmDigits  = 3;
            var milDigits = 3;
            var client  = DXP.GlobalVars.Client;
            var clientApi = client?.GetClientAPI();
            if (clientApi != null)
            {
                // Reads from ADVPCB.INI in the application data folder, section SystemOptions.
                var reader = client.GetOptionsManager()
                                   .GetOptionsReader("AdvPCB",
                                                     clientApi.SpecialFolder_MelnotroApplicationData()
                                                     + "\\ADVPCB.INI");

                mmDigits  = reader.ReadInteger("SystemOptions", "FractionalDigits_mm", mmDigits);
                milDigits = reader.ReadInteger("SystemOptions", "FractionalDigits_mil", milDigits);
            }

            // Both calls must run so that all four properties are set before any accuracy helper
            // reads them.
            SetFractionalDigits(TUnit.eMetric, mmDigits);
            SetFractionalDigits(TUnit.eImperial, milDigits);
        }

        #endregion Initialization
        
        #region Set FractionalDigits

        private void SetFractionalDigits(TUnit u, int digits)
        {
            switch (u)
            {
                case TUnit.eMetric:
                    MMDigits = digits;
                    // For example, 3 digits give a scale of 1000.
                    MMAccuracy = (int) Math.Pow(10, MMDigits);
                    break;

                case TUnit.eImperial:
                    MilDigits = digits;
                    MilAccuracy = (int) Math.Pow(10, MilDigits);
                    break;

                default:
                    // Only the two units set in Initialize reach here; any other TUnit value
                    // throws.
                    throw new Exception("Unexpected Unit");
            }
        }

        #endregion Set FractionalDigits

        #endregion Private members

        public int MMDigits { get; private set; }
        public int MilDigits { get; private set; }
        public int MMAccuracy { get; private set; }
        public int MilAccuracy { get; private set; }

    }
    /// <summary>
    /// The options file is read on the first MMAccuracy or MilAccuracy call and the values stay
    /// fixed for the rest of the process; Lazy's default mode builds it only once across threads.
    /// </summary>
    private static Lazy<Accuracy> accuracy = new();

    /// <summary>
    /// Rounds only the fractional part and adds the integer part back. For example, 12.34567 at
    /// 1000 gives Round(345.67) = 346, so 12.346. For -1.2345 the result is Round(-234.5) = -235,
    /// so -1.235.
    /// </summary>
    public static double MMAccuracy(double d) =>  Round(((d - (long) d) * accuracy.Value.MMAccuracy)) / accuracy.Value.MMAccuracy + (long) d;

    public static double MilAccuracy(double d) => Round(((d - (long) d) * accuracy.Value.MilAccuracy)) / accuracy.Value.MilAccuracy + (long) d;

    /// <summary>
    /// 10000 coordinates make one mil: 25000 gives 2.5.
    /// </summary>
    public static double CoordToMils(int argC) => MilAccuracy(1.0 * argC / 10000);

    /// <summary>
    /// One mil is 0.0254 mm, so 10000 coordinates give 0.0254 mm, shown as 0.025 at three digits.
    /// </summary>
    public static double CoordToMMs(int  argC) => MMAccuracy(0.0254 * argC / 10000);

    /// <summary>
    /// Convert.ToInt32 rounds to the nearest integer, ties to even, and throws OverflowException
    /// outside the int range.
    /// </summary>
    public static int MilsToCoord(double argM) => Convert.ToInt32(MilsToRealCoord(argM));

    public static double MilsToRealCoord(double argM) => argM * 10000;

    public static int MMsToCoord(double argM) => Convert.ToInt32(MMsToRealCoord(argM));

    /// <summary>
    /// 1 mm is 10000 / 0.0254, about 393700.79 coordinates, which MMsToCoord turns into 393701.
    /// </summary>
    public static double MMsToRealCoord(double argM) => argM * 10000 / 0.0254;

    /// <summary>
    /// The factor is pi / 180.
    /// </summary>
    public static double DegreesToRadians(double argAngle) => argAngle * 0.0174532925199433D;

    public static double RadiansToDegrees(double argR) => argR / 0.0174532925199433D;

    /// <summary>
    /// Decides the unit only by which text occurs, case-insensitively. MM is tested first, so a
    /// string holding both counts as metric. A string with neither falls back to defaultUnits.
    /// </summary>
    public static bool MetricString(string argStr, TUnit defaultUnits)
    {
        argStr = argStr.ToUpper();
        if (argStr.IndexOf("MM") >= 0)
        {
            argStr = argStr.Substring(0, argStr.IndexOf("MM"));
            return true;
        }

        if (argStr.IndexOf("MIL") >= 0)
        {
            argStr = argStr.Substring(0, argStr.IndexOf("MIL"));
            return false;
        }

        return defaultUnits == TUnit.eMetric;
    }

    /// <summary>
    /// Empty input, or input beginning with an ASCII letter, returns at once with argCoord 0 and
    /// argUnit unchanged. Otherwise the unit suffix is cut off and the number parsed. MetricString
    /// on the whole string, with argUnit as its default, then picks the unit and writes it back.
    /// For example, "10 mil" becomes 100000 coordinates in imperial units. "2.5" while argUnit is
    /// metric becomes 2.5 mm, which is 984252.
    /// </summary>
    public static void StringToCoordUnit(string argStr, out int argCoord, ref TUnit argUnit)
    {
        argCoord = 0;

        if (argStr.IndexOf(' ') >= 0)
        {
            // Removes all spaces, so a unit written after a space is still recognised.
            argStr = argStr.Replace(" ", string.Empty);
        }

        if (argStr.Length == 0 || argStr[0] >= 'a' && argStr[0] <= 'z' || argStr[0] >= 'A' && argStr[0] <= 'Z')
        {
            return;
        }

        // Upper-casing lets "mm", "Mm" or "mil" be found too.
        var numberText = argStr.ToUpper();

        if (numberText.IndexOf("MM") >= 0)
        {
            numberText = numberText.Substring(0, numberText.IndexOf("MM"));
        }
        else if (numberText.IndexOf("MIL") >= 0)
        {
            numberText = numberText.Substring(0, numberText.IndexOf("MIL"));
        }

        // Parses with the invariant culture and throws FormatException on other text, such as
        // trailing characters other than MM or MIL.
        var number = double.Parse(numberText, CultureInfo.InvariantCulture);
        if (MetricString(argStr, argUnit))
        {
            argCoord = MMsToCoord(number);
            argUnit  = TUnit.eMetric;
        }
        else
        {
            argCoord = MilsToCoord(number);
            argUnit  = TUnit.eImperial;
        }
    }

    /// <summary>
    /// Any unit other than metric is shown in mils.
    /// </summary>
    public static string CoordUnitToString(int argC, TUnit argUnit)
    {
        if (argUnit == TUnit.eMetric)
        {
            return CoordToMMStr(argC);
        }

        return CoordToMilStr(argC);
    }

    /// <summary>
    /// The invariant culture makes the decimal separator '.', the character TrimZeroes searches
    /// for.
    /// </summary>
    public static string CoordToMMStrNoUnit(int coord, int minimumDecimals = 0) => TrimZeroes(CoordToMMs(coord).ToStringNetFx(CultureInfo.InvariantCulture), minimumDecimals);

    public static string CoordToMMStr(int argN)
    {
        return CoordToMMStrNoUnit(argN) + "mm";
    }

    public static string CoordToMilStrNoUnit(int coord, int minimumDecimals = 0) => TrimZeroes(CoordToMils(coord).ToStringNetFx(CultureInfo.InvariantCulture), minimumDecimals);

    public static string CoordToMilStr(int argN)
    {
        return CoordToMilStrNoUnit(argN) + "mil";
    }

    /// <summary>
    /// Strips trailing zeros after a decimal point and drops a bare trailing point. With the
    /// default argument, "12.500" gives "12.5" and "12.000" gives "12". Text without a point, such
    /// as "1200", comes back unchanged, so integer zeros survive.
    /// </summary>
    public static string TrimZeroes(string argStr, int minimumDecimals = 0)
    {
        var lastKeptIndex = argStr.IndexOf('.');
        if (lastKeptIndex < 0)
        {
            return argStr;
        }

        // The loop stops at index lastKeptIndex, keeping the point plus minimumDecimals digits.
        lastKeptIndex += minimumDecimals;
        while (argStr.Length > lastKeptIndex && argStr[argStr.Length - 1] == '0')
        {
            argStr = argStr.Remove(argStr.Length - 1);
        }

        if (argStr.Length > 0 && argStr[argStr.Length - 1] == '.')
        {
            argStr = argStr.Remove(argStr.Length - 1);
        }

        return argStr;
    }

    /// <summary>
    /// Layer ID 0 is shown as "Any Layer"; every other layer uses its own ToString.
    /// </summary>
    public static string LayerToString(V7_Layer argLayer)
    {
        if (argLayer.ID == 0)
        {
            return "Any Layer";
        }

        return argLayer.ToString();
    }

    /// <summary>
    /// Wraps each string in double quotes and joins them with dots: a and b give "a"."b". Inner
    /// quotes are not altered.
    /// </summary>
    public static string EscapingStrings(IEnumerable<string> strings)
    {
        return string.Join(".", strings.Select(s => string.Format("\"{0}\"", s)));
    }

    /// <summary>
    /// Expects exactly two quoted parts and returns the two captured groups, so "a"."b" gives a and
    /// b. The first group may itself be a quoted dotted pair, so escaping the pair "a"."b" together
    /// with c splits back into the inner pair text and c. In the pattern an unescaped dot matches
    /// any character.
    /// </summary>
    public static IEnumerable<string> DeEscapingStrings(string escapedString)
    {
        var match =
                Regex.Match(escapedString, "^\"(\".*?\".\".*?\"|.*?)\"\\.\"(.*?)\"$");
        var parts = new List<string>(match.Groups.Count - 1);
        for (var j = 1; j < match.Groups.Count; j++)
        {
            parts.Add(match.Groups[j].Value);
        }

        return parts;
    }

    #region IntegratedLibrary

    public static IModelTypeManager LoadModelTypeManager()
    {
        // The server is started before the DLL's factory is called. With no agile client API the
        // start is skipped.
        DXP.GlobalVars.ClientAPIAgile?.StartServer(IntegratedLibraryServerName);
        return CreateInterfaceFromLibrary<IModelTypeManager>(IntegratedLibraryName, "LibApi_GetModelTypeManager", ref integratedLibraryHandle);
    }

    public static IDeviceSheetManager GetDeviceSheetManager()
    {
        DXP.GlobalVars.ClientAPIAgile?.StartServer(IntegratedLibraryServerName);
        return CreateInterfaceFromLibrary<IDeviceSheetManager>(IntegratedLibraryName, "LibApi_GetDeviceSheetManager", ref integratedLibraryHandle);
    }

    public static ISupplierManager GetSupplierManager()
    {
        DXP.GlobalVars.ClientAPIAgile?.StartServer(IntegratedLibraryServerName);
        return CreateInterfaceFromLibrary<ISupplierManager>(IntegratedLibraryName, "LibApi_GetSupplierManager", ref integratedLibraryHandle);
    }

    /// <summary>
    /// The BOM engine's factory: the host's BomManagerFactory server module (019), started first.
    /// </summary>
    public static RT_BOM2.IBomManagerFactory GetBomManagerFactory()
    {
        DXP.GlobalVars.ClientAPIAgile?.StartServer(RT_BOM2.Consts.cBomManagerFactoryServerName);
        return DXP.GlobalVars.Client?.GetServerModuleByName(RT_BOM2.Consts.cBomManagerFactoryServerName) as RT_BOM2.IBomManagerFactory;
    }

    public static IIntegratedLibraryManager LoadIntegratedLibraryManager()
    {
        DXP.GlobalVars.ClientAPIAgile?.StartServer(IntegratedLibraryServerName);
        return CreateInterfaceFromLibrary<IIntegratedLibraryManager>(IntegratedLibraryName, "LibApi_GetLibraryManager", ref integratedLibraryHandle);
    }

    public static IPartChoicesManager GetPartChoicesManager()
    {
        DXP.GlobalVars.ClientAPIAgile?.StartServer(IntegratedLibraryServerName);
        return CreateInterfaceFromLibrary<IPartChoicesManager>(IntegratedLibraryName, "LibApi_GetPartChoicesManager", ref integratedLibraryHandle);
    }

    // LibraryInterface
    public static RT_LibraryInterface.ILibraryInterface GetLibraryInterface()
    {
        // Not preceded by a server start, unlike the integrated-library getters; it uses its own
        // handle.
        return CreateInterfaceFromLibrary<RT_LibraryInterface.ILibraryInterface>(LibraryInterfaceName, "GetLibraryInterface2", ref libraryInterfaceHandle);
    }

    #endregion IntegratedLibrary

    #region PartSearch

    /// <summary>
    /// Returns null when there is no client or the server fails to start; otherwise asks the client
    /// for the module by name.
    /// </summary>
    private static RT_ClientServerInterface.IServerModule GetServerModuleByName(string serverModuleName)
    {
        var client = DXP.GlobalVars.Client;
        if (client?.StartServer(serverModuleName) == false)
        {
            return null;
        }

        return client?.GetServerModuleByName(serverModuleName);
    }

    /// <summary>
    /// The cast yields null when the module is missing or does not implement the interface.
    /// </summary>
    public static RT_PartSearch.IPartSearchServer GetPartSearchServer() => GetServerModuleByName("Melnotro.Edp.PartSearch.Plugin") as RT_PartSearch.IPartSearchServer;

    /// <remarks>Starts the server.</remarks>
    public static bool InitializePartSearchServer() => GetPartSearchServer() != null;

    public static RT_PartSearch.IPartSearchManager GetPartSearchManager() => GetPartSearchServer()?.GetPartSearchManager();

    #endregion PartSearch

    #region Component Search

    /// <summary>
    /// Both component-search getters ask for the same module and differ only in the interface they
    /// cast to.
    /// </summary>
    public static RT_ComponentSearch.IComponentSearch GetComponentSearch() => GetComponentSearchServerModule() as RT_ComponentSearch.IComponentSearch;

    public static RT_ComponentSearch.IComponentSearchCache GetComponentSearchCache() => GetComponentSearchServerModule() as RT_ComponentSearch.IComponentSearchCache;

    private static RT_ClientServerInterface.IServerModule GetComponentSearchServerModule() => GetServerModuleByName("Melnotro.Edp.ComponentSearch.Plugin");

    #endregion Component Search

    #region ModelInstallationPreferences

    public static Rt_AdvSim.ISimExternalSupport GetSimSupportServer() => GetSimSupportServerModule() as Rt_AdvSim.ISimExternalSupport;

    private static RT_ClientServerInterface.IServerModule GetSimSupportServerModule() => GetServerModuleByName("SIM");

    #endregion ModelInstallationPreferences

    #region EDMS

    /// <summary>
    /// Result cached per process; a null result is not cached, so creation is retried next call.
    /// </summary>
    /// <summary>
    /// The project dialogs' factory of the project-dialogs plug-in (part 128) in the system folder;
    /// throws when it cannot be made.
    /// </summary>
    public static RT_ProjectDialogs.IProjectDialogsFactory GetProjectDialogsFactory()
    {
        // Loads the assembly on every call. A type that cannot be found makes GetType return null,
        // and CreateInstance then throws ArgumentNullException before the check below.
        var asm = System.Reflection.Assembly.LoadFrom(System.IO.Path.Combine(DXP.GlobalVars.ClientAPI.SpecialFolder_MelnotroSystem(), "Melnotro.ProjectDialogs.Plugin.dll"));
        if (Activator.CreateInstance(asm.GetType("Melnotro.ProjectDialogs.Plugin.Factory")) is not RT_ProjectDialogs.IProjectDialogsFactory result)
            throw new Exception("Cannot get ProjectDialogsFactory");
        return result;
    }

    /// <summary>
    /// The host's utilities of .NET output generators (new pages, saving the generated pages), which
    /// the workspace manager's server, owner of the output jobs, answers; none without it.
    /// </summary>
    public static RT_Outputs.IOutputGeneratorUtils GetGeneratorUtils() =>
        DXP.GlobalVars.Client?.GetServerModuleByName("WorkspaceManager") as RT_Outputs.IOutputGeneratorUtils;

    /// <summary>Whether the signed-in user of the enterprise vault may use the feature (none connected: no).</summary>
    public static bool IsFeatureAllowed(string featureName) => DXP.Utils.IsFeatureAllowed(GetDXPServerManager()?.GetEnterpriseVault(), featureName);

    /// <summary>
    /// Creation runs on the UI thread when one exists, and the manager is cached once it is
    /// non-null.
    /// </summary>
    public static Rt_EDMS.IEDMS_DXPServerManager GetDXPServerManager() => dxpServerManager ??
                                                                           (dxpServerManager =
                                                                                CreateInterfaceFromLibraryInMainThread<IEDMS_DXPServerManager>(
                                                                                 EdmsLibraryName,
                                                                                 "API_GetEDMS_DXPServerManager",
                                                                                 ref edmsInterfaceLibraryHandle));

    public static Rt_EDMS.IEDMS_AFSManager GetAFSManager() => afsManager ??
                                                              (afsManager =
                                                                   CreateInterfaceFromLibraryInMainThread<IEDMS_AFSManager>(
                                                                    EdmsLibraryName,
                                                                    "API_GetEDMS_AFSManager",
                                                                    ref edmsInterfaceLibraryHandle));

    public static Rt_EDMS.IEDMS_VaultFileCache GetEDMS_VaultFileCache() => vaultFileCache ??
                                                                           (vaultFileCache = CreateInterfaceFromLibraryInMainThread<IEDMS_VaultFileCache>(
                                                                                EdmsLibraryName,
                                                                                "API_GetEDMS_VaultFileCache",
                                                                                ref edmsInterfaceLibraryHandle));

    public static Rt_EDMS.IEDMS_VaultManager GetVaultManager() => vaultManager ??
                                                                  (vaultManager =
                                                                       CreateInterfaceFromLibraryInMainThread<IEDMS_VaultManager>(
                                                                        EdmsLibraryName,
                                                                        "API_GetEDMS_VaultManager",
                                                                        ref edmsInterfaceLibraryHandle));

    /// <summary>
    /// Each call creates a new options object; only the library handle is shared.
    /// </summary>
    public static Rt_EDMS.IEDM_RawSearchOptions CreateEDMS_RawSearchOptions() => CreateInterfaceFromLibrary<IEDM_RawSearchOptions>(EdmsLibraryName, "CreateEDMS_RawSearchOptions", ref edmsInterfaceLibraryHandle);

    public static Rt_EDMS.IEDM_RawSearchBaseOptions CreateEDMS_RCreateEDMS_SearchOptionsawSearchBaseOptions() => CreateInterfaceFromLibrary<IEDM_RawSearchBaseOptions>(EdmsLibraryName, "CreateEDMS_RawSearchBaseOptions", ref edmsInterfaceLibraryHandle);

    public static Rt_EDMS.IEDM_SearchOptions CreateEDMS_SearchOptions() => CreateInterfaceFromLibrary<IEDM_SearchOptions>(EdmsLibraryName, "CreateEDMS_SearchOptions", ref edmsInterfaceLibraryHandle);

    public static Rt_EDMS.IParameterValueConvertorFactory CreateEDMS_ParameterValueConvertorFactory() => CreateInterfaceFromLibrary<IParameterValueConvertorFactory>(EdmsLibraryName, "CreateEDMS_ParameterValueConvertorFactory", ref edmsInterfaceLibraryHandle);

    #endregion EDMS

    #region Component Wizard

    public static RT_ComponentConfigurator.IConfiguratorManager GetConfiguratorManager() =>
        CreateInterfaceFromLibrary<RT_ComponentConfigurator.IConfiguratorManager>(
            ComponentConfiguratorManagerInterfaceName, "GetConfiguratorManager", ref configuratorManagerInterfaceHandle);

    #endregion Component Wizard

    #region PartCatalog

    /// <summary>
    /// The vault GUID is marshalled as a BSTR. The native function returns an error code and hands
    /// the object back through ptr.
    /// </summary>
    internal delegate int GetPartCatalogDelegate([In][MarshalAs(UnmanagedType.BStr)] string vaultGuid, out IntPtr ptr);

    /// <requires> should be called from main thread. </requires>
    public static IPartCatalog2 GetPartCatalog(string vaultGuid)
    {
        // Loads the library on every call; the handle is not kept in a field.
        var  instance = DXP.WindowsAPI.LoadLibrary(MelnotroSystemPath + "PartCatalogInterface.dll");
        if (instance == IntPtr.Zero)
        {
            throw new Exception("Could not load library PartCatalogInterface");
        }

        var createPartCatalog = (GetPartCatalogDelegate) DXP.WindowsAPI.GetFunctionAddress(instance, "API_CreatePartCatalog", typeof(GetPartCatalogDelegate));
        var errorCode = createPartCatalog(vaultGuid, out IntPtr ptr);
        if (errorCode != 0)
        {
            throw new Exception($"Call the function API_CreatePartCatalog returns error code {errorCode}");
        }

        if (ptr == IntPtr.Zero)
        {
            throw new Exception("API_CreatePartCatalog returns null");
        }

        // Null if the COM object does not implement IPartCatalog2.
        return Marshal.GetObjectForIUnknown(ptr) as IPartCatalog2;
    }

    /// <requires> should be called from main thread. </requires>
    public static bool IsPCLControlSupported() =>
        Edms.GetDxpServerManager().GetEnterpriseVault()
            ?.IsFeatureSupported("PCLControlSupport") ??
        false;
    
    /// <summary>
    /// Content vault GUIDs give false without a lookup; otherwise the vault must be found and must
    /// support the feature.
    /// </summary>
    public static bool IsPCLControlSupported(string vaultGuid)
        => !VaultUtils.IsContentVaultGuid(vaultGuid)
           && VaultUtils.TryGetVaultByGuid(vaultGuid, out var vault, out var _)
           && vault.IsFeatureSupported("PCLControlSupport");

    /// <requires> should be called from main thread. </requires>
    public static bool IsFullPCLControlEnabled()
    {
        // A missing manager throws instead of reporting false.
        var pcm = GetPartChoicesManager();
        return pcm != null
            ? pcm.IsFullPCLControlEnabled() :
            throw new Exception("PartChoicesManager is not available");
    }

    #endregion PartCatalog

    #region ComponentLauncher

    /// <summary>
    /// Whether the vault holds parameters of the extended types (integer, decimal, area ...) as
    /// themselves; elsewhere they are text. False without a vault.
    /// </summary>
    public static bool IsExtendedRevisionParameterTypesSupported(IEDMS_Vault vault) =>
        vault != null && vault.IsFeatureSupported(Rt_EDMSVault.Consts.cFeatureSupport_ExtendedRevParamTypeSupport);

    public static Rt_ComponentLibrary.IComponentLibraryManager GetComponentLibraryManager()
    {
        var client = DXP.GlobalVars.Client;
        if (client == null)
        {
            return null;
        }

        // Starts the server only when the module is not loaded yet, then asks for it again.
        var server = client.GetServerModuleByName("UnifiedComponent");
        if (server == null && client.StartServer("UnifiedComponent"))
        {
            server = client.GetServerModuleByName("UnifiedComponent");
        }

        return server as Rt_ComponentLibrary.IComponentLibraryManager;
    }

    #endregion ComponentLauncher

    #region Comment Service

    public static Rt_Comments.Interfaces.ICommentService GetCommentService() => GetCommentServerModule()?.GetCommentService();

    public static Rt_Comments.Interfaces.ICommentServerModule GetCommentServerModule() => GetServerModuleByName("Comments") as Rt_Comments.Interfaces.ICommentServerModule;

    #endregion Comment Service

    /// <summary>
    /// Tries each step in turn and stops at the first success: an enterprise vault already
    /// connected returns true with no login. Otherwise a login with saved options is tried, then a
    /// workspace login with an empty name.
    /// </summary>
    public static bool CheckServerConnection()
    {
        var dxpServerManager = GetDXPServerManager();
        return dxpServerManager != null &&
               (dxpServerManager.GetEnterpriseVault() != null ||
                dxpServerManager.LoginWithSavedOptions(false) ||
                dxpServerManager.LoginWithWorkspace(string.Empty));
    }

    /// <summary>
    /// With a WPF application whose dispatcher thread differs from the current one, creation is
    /// marshalled to that thread; otherwise it runs here. A ref parameter cannot be captured in the
    /// lambda, so the handle comes back in output. It is copied to the caller's field only if that
    /// field is still zero.
    /// </summary>
    private static T CreateInterfaceFromLibraryInMainThread<T>(string libraryName, string procedureName, ref IntPtr library)
        where T : class
    {
        if (Application.Current?.Dispatcher?.Thread != null)
        {
            if (Thread.CurrentThread != Application.Current.Dispatcher.Thread)
            {
                var result = default(T);
                var output = IntPtr.Zero;
                Application.Current.Dispatcher.Invoke(() =>
                {
                    result = CreateInterfaceFromLibrary<T>(libraryName, procedureName, ref output);
                    return result;
                });
                if (library == IntPtr.Zero)
                {
                    library = output;
                }

                return result;
            }
        }

        return CreateInterfaceFromLibrary<T>(libraryName, procedureName, ref library);
    }

    /// <summary>
    /// Loads the DLL on the first call and calls the named export. A return of 0 means success, and
    /// the pointer is wrapped as a COM object cast to T. A failed load leaves the handle zero, so
    /// the next call tries again; any other outcome returns null.
    /// </summary>
    private static T CreateInterfaceFromLibrary<T>(string libraryName, string procedureName, ref IntPtr library)
        where T : class
    {
        if (library == IntPtr.Zero)
        {
            library = DXP.WindowsAPI.LoadLibrary(MelnotroSystemPath + libraryName);
        }

        if (library != IntPtr.Zero)
        {
            var createInterface = (InterfaceEntry) DXP.WindowsAPI.GetFunctionAddress(library,
                                                                                     procedureName,
                                                                                     typeof(InterfaceEntry));
            if (createInterface(out var outputPointer) == 0)
            {
                return Marshal.GetObjectForIUnknown(outputPointer) as T;
            }
        }

        return null;
    }

    /// <summary>
    /// Walks up from the startup folder until it finds a folder named System and returns it with a
    /// trailing separator. Path.GetDirectoryName gives null at the root, which ends the loop. With
    /// no System folder found, it still returns StartupPath\System\.
    /// </summary>
    private static string GetMelnotroSystemPath()
    {
        var startupPath = System.Windows.Forms.Application.StartupPath;

        while (!string.IsNullOrEmpty(startupPath))
        {
            var systemPath = Path.Combine(startupPath, "System");
            if (Directory.Exists(systemPath))
            {
                return systemPath + Path.DirectorySeparatorChar;
            }

            startupPath = Path.GetDirectoryName(startupPath);
        }

        return System.Windows.Forms.Application.StartupPath +
               "\\System\\";
    }

    /// <summary>
    /// Splits at the last backslash: Doc\A\B gives documentId Doc\A and id B. It returns false with
    /// no backslash, or when either side is empty, though both outputs are still set.
    /// </summary>
    public static bool DecodeHandle(string handle, out string documentId, out string id)
    {
        var split = handle.LastIndexOf('\\');
        if (split == -1)
        {
            documentId = string.Empty;
            id = string.Empty;
            return false;
        }

        documentId = handle.Substring(0, split);
        id         = handle.Substring(split + 1);
        return documentId.Length > 0 && id.Length > 0;
    }

    public static SCHInterfaces.IGraphicalObject GetGraphicalObjectBySchHandle(string schHandle)
    {
        if (string.IsNullOrEmpty(schHandle) || !DecodeHandle(schHandle, out var documentId, out var id))
        {
            return null;
        }

        // Only the focused project is searched; its document is loaded first if needed.
        var focusedProject = DXP.GlobalVars.DXPWorkSpace.DM_FocusedProject() as RT_Workspace.IProject;
        if (focusedProject?.DM_GetDocumentByDocumentId(documentId) is not RT_Workspace.IDocument document)
        {
            return null;
        }

        if (!document.DM_DocumentIsLoaded())
        {
            document.DM_LoadDocument();
        }

        var dm = focusedProject.DM_DataModel();
        // Disposed when the method returns, after both lookups below have run.
        using var releaser = new Melnotro.Edp.Classes.Utils.ComObjectReleaser(dm, focusedProject);
        // The document must offer the schematic interface, and the id must resolve to an object
        // supporting the IGraphicalObject GUID; failing either gives null.
        if (dm.SupportsDocumentInterface(documentId, out var documentInterface) &&
            documentInterface is SCHInterfaces.ISchDocument sch &&
            sch.SupportsObject(id, typeof(SCHInterfaces.IGraphicalObject).GUID, out var result))
        {
            return result as SCHInterfaces.IGraphicalObject;
        }

        return null;
    }

    public static RT_Workspace.IDocument GetDocumentByName(string documentName)
    {
        if (string.IsNullOrEmpty(documentName))
        {
            return null;
        }

        if ((DXP.GlobalVars.DXPWorkSpace.DM_FocusedProject() as RT_Workspace.IProject)
            ?.DM_GetDocumentFromName(documentName) is not RT_Workspace.IDocument document)
        {
            return null;
        }

        if (!document.DM_DocumentIsLoaded())
        {
            document.DM_LoadDocument();
        }

        return document;
    }

    /// <summary>
    /// Splits a bus name at its opening bracket: D[0..7] gives prefix D and suffix [0..7]. A name
    /// that is not a bus keeps the whole name as prefix and null as suffix.
    /// </summary>
    public static bool IsBusString(string name, out string prefix, out string suffix)
    {
        if (IsBusString(name, out var posOpen))
        {
            prefix = name.Substring(0, posOpen);
            suffix = name.Substring(posOpen, name.Length - posOpen);
            return true;
        }

        prefix = name;
        suffix = null;
        return false;
    }

    public static bool IsBusString(string name, out int posOpen)
    {
        posOpen = name.IndexOf('[');
        if (posOpen < 0)
        {
            return false;
        }

        // Uses the first occurrence of each mark and needs them in the order '[', '..', ']'. In
        // D[0..7] they sit at 1, 3 and 6, giving true; A]..[ gives false.
        var posDots = name.IndexOf("..", StringComparison.OrdinalIgnoreCase);
        var posClosed = name.IndexOf(']');

        return posDots > posOpen && posClosed > posDots;
    }
}
