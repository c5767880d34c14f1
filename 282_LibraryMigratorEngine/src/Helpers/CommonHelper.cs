/*
 * Static helpers for library migration that turn library settings into server folder paths and
 * naming schemes, find parameter values through parameter mappings, sort library files by
 * extension and report feature use to an analytics monitor. PrepareComponentPath is the main path
 * flow: it fills in the library, table and component-type macros, then TryToFindExistentFolderPath
 * checks the result against the server one segment at a time. The result is cached in a static
 * dictionary until ResetServerFolderPathCache is called. Naming schemes follow a similar route:
 * GetEntityNamingScheme picks the per-entity scheme or the default, and ResolveEntityNamingScheme
 * fills in its dollar macros. ReplaceString, a case-insensitive replace-all, does every macro
 * substitution.
 */
using DXP;
using Rt_ComponentLibrary;
using Rt_EDMS;

using RT_AnalyticsMonitorInterface;
using RT_IntegratedLibrary;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using LibraryMigrator.Contracts;
using LibraryMigrator.Contracts.Interfaces;
using Utils = LibraryMigrator.Contracts.Utils;
using LibraryMigrator.Engine.Interfaces;
using LibraryMigrator.Engine.ModelManager.Types;
using LibraryMigrator.Engine.ComponentTemplateManager.Types;
using TLibraryType = RT_IntegratedLibrary.TLibraryType;

namespace LibraryMigrator.Engine.Helpers;

public static class CommonHelper
{
    #region Constants

    /// <summary>
    /// Characters IsInvalidPathChars rejects: the platform's invalid file-name characters minus the
    /// backslash, so backslash-separated folder paths pass. Except also drops duplicates, and the
    /// query runs again on each use.
    /// </summary>
    private static readonly IEnumerable<char> IllegalPathChars =
        Path.GetInvalidFileNameChars().Except("\\");

    /// <summary>
    /// Maps "serverPath-componentType-libraryName-tableName" to the path PrepareComponentPath
    /// resolved for it. Entries stay until ResetServerFolderPathCache clears them.
    /// </summary>
    private static readonly Dictionary<string, string> serverFolderPathCache = new();

    /// <summary>
    /// ParameterNameIsSystem matches names against this list case-insensitively.
    /// </summary>
    private static readonly IEnumerable<string> SystemParameterNamesList =
        new List<string>
        {
            "ComponentType",
            "DynamicData",
            "HRID",
            "Id",
            "Updated",
            "FolderGUID",
            "LifeCycleStateGUID",
            "AncestorItemRevisionGUID",
            "Cat",
            "ContentType",
            "ContentTypeGUID",
            "CreatedAt",
            "CreatedBy",
            "CreatedByGUID",
            "Folder",
            "ItemDescription",
            "ItemGUID",
            "ItemHRID",
            "LatestRevision",
            "LifeCycle",
            "ModifiedBy",
            "ReleaseDate",
            "ReleaseDateNum",
            "ReleaseNote",
            "RevisionId",
            "RevisionNamingSchemeGUID",
            "SourceGUID",
            "SourceVaultGUID",
            "Text",
            "UpdatedByGUID"
        };

    #endregion

    #region Constants - public

    /// <summary>
    /// IsSupportedLibraryFile compares against this list case-insensitively, so "x.intlib" counts
    /// as supported.
    /// </summary>
    public static readonly IReadOnlyList<string> SupportedLibraryFileExtensions =
        new List<string> {".IntLib", ".SchLib", ".PcbLib", ".DBLib", ".SVNDBLib"};

    public const string ServerNameIntegratedLibrary = "IntegratedLibrary";
    public const string FileExtensionIntegratedLibrary = ".IntLib";
    public const string FileExtensionSchematicLibrary = ".SchLib";
    public const string FileExtensionPcbLibrary = ".PcbLib";
    public const string FileExtensionDatabaseLibrary = ".DBLib";
    public const string FileExtensionSVNDatabaseLibrary = ".SVNDBLib";

    public const string ServerMacrosContentTypeCode = "$CONTENT_TYPE_CODE";
    public const string ServerMacrosComponentName = "$COMPONENT_NAME";
    public const string ServerMacrosFolderTypeCode = "$FOLDER_TYPE_CODE";

    /// <summary>
    /// In PrepareComponentPath, "[ComponentType]" is replaced at once by a type name.
    /// "[ComponentType*]" stays in the path and becomes a prefix pattern when it is matched against
    /// existing server folders.
    /// </summary>
    public const string MacrosComponentType = "[ComponentType]";
    public const string MacrosComponentTypeStartWith = "[ComponentType*]";
    public const string MacrosLibraryName = "[LibraryName]";
    public const string MacrosTableName = "[TableName]";

    public const string ParamNameMelnotroHash = "melnotro.hash";
    public const string ParamNameCaption = "Caption";
    public const string ParamNameComponentType = "ComponentType";
    public const string ParamNameId = "Id";
    public const string ParamNameHash = "FileHash";
    public const string ParamNameHrid = "HRID";
    public const string ParamNameDescription = "Description";
    public const string ParamNameDesignator = "Designator";
    public const string ParamNameName = "Name";
    public const string ParamNameComment = "Comment";
    public const string ParamNameFileName = "FileName";
    public const string ParamNameFileSize = "FileSize";
    public const string ParamNameFolderFullPath = "FolderFullPath";
    public const string ParamNameFolderGuid = "FolderGUID";
    public const string ParamNameUpdated = "Updated";
    public const string ParamNameText = "Text";
    public const string ParamNameDynamicData = "DynamicData";
    public const string ParamNameLifecycleStateGUID = "LifeCycleStateGUID";
    public const string ParamNameSimulationKind = "Simulation Kind";
    public const string ParamNameSimulationSubKind = "Simulation SubKind";
    public const string ParamNameSimulationSpicePrefix = "Simulation SpicePrefix";
    public const string ParamNameSimulationExcludedParts = "Simulation ExcludedParts";
    public const string ParamNameSimulationNetList = "Simulation Netlist";
    public const string ParamNameSimulationDescription = "Simulation Description";
    public const string ParamNameSimulationPortMap = "Simulation PortMap";
    public const string ParamNameSimulationParameters = "Simulation Parameters";
    public const string ParamNameTemplateRevisionGUID = "TemplateRevisionGUID";
    public const string FmtParamNameComponentLinkDescription = "ComponentLink{0}Description";
    public const string FmtParamNameComponentLinkURL = "ComponentLink{0}URL";

    public const string DataTypeComponentType = "ComponentType";

    public const string TopLevelFolderCreationAccessRightGuid = "00867B2F-6342-4343-B53C-BBB144DDD628";
    /// <summary>
    /// Used by GetEntityNamingScheme and GetDatasheetNamingScheme when no scheme is set; this class
    /// fills in only its dollar macro.
    /// </summary>
    public const string DefaultNamingScheme = "$CONTENT_TYPE_CODE-001-{000000}";

    public const int ReleaseBatchSize = 200;
    public const int ReleasePCLBatchSize = 100;
    public const int ReleaseDatasheetBatchSize = 40;
    public const int ReleaseComponentAtomicGroupSize = 50;
    public const int ReleaseDatasheetAtomicGroupSize = 10;
    public const int RequestBatchSize = 100;

    public const string AlnevioSupplierPartSourceGuid = "7A819525-F41E-4ADC-9CD0-9D9FA8B5FCE8";

    public const string ComponentTemplateVersion = "2.0.2";

    public const string SimulationModelsFilePath = "SimulationModelLibrary.SimModel";

    #endregion

    #region Constants - private

    private const string MonitorScopeLibraryMigration = "LibraryMigration";

    /// <summary>
    /// Folder name used when the component type is empty or "None".
    /// </summary>
    private const string FolderNameUncategorized = "Uncategorized";

    /// <summary>
    /// Returned by GetTargetComponentTypeName when the full type name is empty or holds only
    /// backslashes.
    /// </summary>
    private const string ParameterEmptyValue = "<NoValue>";

    private const string UnderlineChar = "_";

    /// <summary>
    /// A match against one of these patterns marks a value as not allowed. The third pattern
    /// differs from the second only by also having the backslash in its character set.
    /// </summary>
    private const string PatternPermittedComponentTypeNameChars = "^*[*|/?><\"]";

    private const string PatternPermittedFolderPathChars = "^*[*|/?><\"]";

    private const string PatternPermittedFolderPathCharsWithSlash = "^*[*\\\\|/?><\"]";
    #endregion

    #region Static

    /// <summary>
    /// Kept after the first successful lookup in GetAnalyticsMonitor; it stays null while the
    /// client offers none.
    /// </summary>
    private static IAnalyticsMonitor analyticsMonitor;

    /// <summary>
    /// Goes through the client's feature checker, not the analytics monitor. A null anywhere in the
    /// call chain turns the call into a no-op.
    /// </summary>
    public static void TrackFeatureName(string name)
    {
        if(!String.IsNullOrEmpty(name))
            DXP.GlobalVars.Client?.GetClientAPI()?.GetFeatureChecker()?.CheckFeature(name);
    }

    /// <summary>
    /// Recorded under the library migration scope. Nothing is sent when the monitor is missing or
    /// disabled, and the same holds for the other Track methods.
    /// </summary>
    public static void TrackFeature(string name, string value)
    {
        if(String.IsNullOrEmpty(name))
            return;

        IAnalyticsMonitor monitor = GetAnalyticsMonitor();
        if(monitor == null)
            return;

        // Example: name "Import" with value "SchLib" sends "Import.SchLib"; an empty value sends
        // just "Import".
        string featureName = String.IsNullOrEmpty(value) ? name : $"{name}.{value}";
        monitor.TrackFeature(MonitorScopeLibraryMigration, featureName);
    }

    /// <summary>
    /// The number is sent as a feature value, not added to the name as the string overload does.
    /// </summary>
    public static void TrackFeature(string name, int value)
    {
        if(String.IsNullOrEmpty(name))
            return;

        GetAnalyticsMonitor()?.TrackFeatureValue(MonitorScopeLibraryMigration, name, value);
    }

    public static void TrackFeatureStart(string name)
    {
        if(String.IsNullOrEmpty(name))
            return;

        GetAnalyticsMonitor()?.TrackFeatureStart(MonitorScopeLibraryMigration, name);
    }

    public static void TrackFeatureStop(string name)
    {
        if(String.IsNullOrEmpty(name))
            return;

        GetAnalyticsMonitor()?.TrackFeatureStop(MonitorScopeLibraryMigration, name);
    }

    public static void TrackFeatureCancel(string name)
    {
        if(String.IsNullOrEmpty(name))
            return;

        GetAnalyticsMonitor()?.TrackFeatureCancel(MonitorScopeLibraryMigration, name);
    }

    /// <summary>
    /// Needed whenever server folders may have changed, because PrepareComponentPath returns cached
    /// paths without asking the server again.
    /// </summary>
    public static void ResetServerFolderPathCache()
    {
        serverFolderPathCache.Clear();
    }

    /// <summary>
    /// Finds the server folder for a component (integrated libraries) or a footprint (other kinds)
    /// from that entity type's folder path setting. Returns empty when the library has no setting
    /// for that entity type or the setting's folder path is empty.
    /// </summary>
    public static string PrepareComponentPath(ILibrary library, string fullComponentTypeName,
        IServerDataProvider serverDataProvider)
    {
        // The entity kind comes from Settings.LibraryKind, while the component-type branches below
        // test library.Kind.
        var entityType = library.Settings.LibraryKind == TLibraryKind.IntegratedLibrary
            ? EntityType.etComponent
            : EntityType.etFootprint;

        EntityTypeSetting componentEntityType = library.Settings.EntityTypeSettingList
            .FirstOrDefault(e => e.EntityType == entityType);

        if(componentEntityType == null)
            return string.Empty;

        string serverPath = componentEntityType.FolderPath.Value ?? string.Empty;
        string origPath = serverPath;

        string resolvedParameterValue = string.Empty;
        if(string.IsNullOrEmpty(serverPath))
            return string.Empty;

        // Checked before any server lookup. On a hit, this library's FolderNotFound flag is left
        // unchanged.
        var cacheKey = $"{serverPath}-{fullComponentTypeName}-{library.ReadableName}-{library.TableName}";
        if(serverFolderPathCache.ContainsKey(cacheKey))
            return serverFolderPathCache[cacheKey];

        // Each macro test looks at the unmodified serverPath, while each replacement builds on
        // origPath. resolvedParameterValue ends up holding the value of the last macro that was
        // filled in, and a "[ComponentType*]" segment later expands to that value.
        if(Utils.IsContainsText(serverPath, MacrosLibraryName))
        {
            origPath = ReplaceString(serverPath, MacrosLibraryName, library.ReadableName);
            resolvedParameterValue = library.ReadableName;
        }

        if(library.Type == TLibraryType.eLibDatabase && Utils.IsContainsText(serverPath, MacrosTableName))
        {
            origPath = ReplaceString(origPath, MacrosTableName, library.TableName);
            resolvedParameterValue = library.TableName;
        }

        bool folderNotFound;
        if(library.Kind == TLibraryKind.IntegratedLibrary
           && Utils.IsContainsText(serverPath, MacrosComponentType))
        {
            string componentType;
            if(String.IsNullOrEmpty(fullComponentTypeName) || Utils.IsSameText(fullComponentTypeName, "None"))
            {
                componentType = FolderNameUncategorized;
            }
            else
            {
                // Example: "Passive\Resistors" with component templates allowed gives "Resistors",
                // so "Parts\[ComponentType]" becomes "Parts\Resistors". Without that feature the
                // whole name goes in, which gives "Parts\Passive\Resistors".
                componentType = serverDataProvider.GetFeatureAllowance().ComponentTemplates
                    ? GetTargetComponentTypeName(fullComponentTypeName)
                    : fullComponentTypeName;
            }

            origPath = ReplaceString(origPath, MacrosComponentType, componentType);
            resolvedParameterValue = componentType;
        }

        if(library.Kind == TLibraryKind.IntegratedLibrary
           && Utils.IsContainsText(serverPath, MacrosComponentTypeStartWith))
        {
            // Unlike the branch above, a known type leaves the "[ComponentType*]" macro in place.
            // Only the last segment of the type name is recorded, for the prefix search in
            // TryToFindExistentFolderPath.
            if(String.IsNullOrEmpty(fullComponentTypeName) || Utils.IsSameText(fullComponentTypeName, "None"))
            {
                origPath = ReplaceString(origPath, MacrosComponentTypeStartWith, FolderNameUncategorized);
                resolvedParameterValue = FolderNameUncategorized;
            }
            else
            {
                resolvedParameterValue = GetTargetComponentTypeName(fullComponentTypeName);
            }
        }

        // Segments found on the server are replaced by the server's names. FolderNotFound records
        // whether any segment had to be used as written.
        serverPath = TryToFindExistentFolderPath(origPath, resolvedParameterValue, serverDataProvider, out folderNotFound);
        library.Settings.FolderNotFound = folderNotFound;

        // The early return on a cache hit ensures this key is new, so Add does not meet a
        // duplicate.
        serverFolderPathCache.Add(cacheKey, serverPath);
        return serverPath;
    }

    /// <summary>
    /// Unlike PrepareComponentPath, this fills in only the library and table name macros, with no
    /// server lookup and no caching. When replaceUnsupportedChars is set, matches of the
    /// folder-path pattern that allows backslashes become underscores.
    /// </summary>
    public static string PrepareEntityPath(ILibrary library, string path, bool replaceUnsupportedChars)
    {
        if(string.IsNullOrEmpty(path))
            return string.Empty;

        string fullPath = path;
        if(fullPath.IndexOf(MacrosLibraryName, StringComparison.OrdinalIgnoreCase) != -1)
            fullPath = ReplaceString(fullPath, MacrosLibraryName, library.ReadableName);

        if(library.Type == TLibraryType.eLibDatabase
           && fullPath.IndexOf(MacrosTableName, StringComparison.OrdinalIgnoreCase) != -1)
            fullPath = ReplaceString(fullPath, MacrosTableName, library.TableName);

        if(replaceUnsupportedChars)
            fullPath = ReplaceUnsupportedFolderPathChars(fullPath, true);

        return fullPath;
    }

    /// <summary>
    /// Example: "A\B\C\" gives "C". An empty string, or one made only of backslashes, gives null.
    /// </summary>
    public static string GetLastFolderSegment(this string path)
    {
        return path
            .Split(new [] { "\\" }, StringSplitOptions.RemoveEmptyEntries)
            .LastOrDefault();
    }

    /// <summary>
    /// A missing key gives null with isVisible false. A parameter that is present can still have a
    /// null Value.
    /// </summary>
    public static string GetParameterValueByName(string sourceParameter,
        Dictionary<string, Parameter> sourceParameterList, out bool isVisible)
    {
        Parameter parameter = sourceParameterList.ContainsKey(sourceParameter)
            ? sourceParameterList[sourceParameter]
            : null;

        isVisible = parameter != null ? parameter.IsVisible : false;
        return parameter?.Value;
    }

    public static string GetParameterValueByName(string sourceParameter,
        Dictionary<string, Parameter> sourceParameterList)
    {
        return GetParameterValueByName(sourceParameter, sourceParameterList, out _);
    }

    /// <summary>
    /// Scans the mappings that are imported, have a source parameter and map to serverParameter.
    /// The first such mapping whose source parameter exists with a non-null value supplies name,
    /// value, type and visibility. isRequired is true if any scanned matching mapping is required.
    /// If no match has a value, the first match still gives its name and type with an empty value
    /// and a true result; false means no mapping matched.
    /// </summary>
    public static bool GetParameterInfoByName(string serverParameter,
        List<ParameterMapping> parameterMappingList, Dictionary<string, Parameter> sourceParameterList,
        out string name, out string value, out string type, out bool isVisible, out bool isRequired)
    {
        name = string.Empty;
        value = string.Empty;
        type = string.Empty;              
        isVisible = false;
        isRequired = false;

        ParameterMapping anyMapping = null;
        bool resolved = false;

        foreach(ParameterMapping pm in parameterMappingList)
        {
            if(!((pm.IsImported) && !string.IsNullOrEmpty(pm.SourceParameter) &&
                 Utils.IsSameText(pm.ServerParameter, serverParameter)))
                continue;

            if(anyMapping == null)
                anyMapping = pm;

            if(!resolved)
            {
                string valueFromDesign = GetParameterValueByName(pm.SourceParameter, 
                    sourceParameterList, out var isSourceParameterVisible);

                if(valueFromDesign != null)
                {
                    name = pm.SourceParameter;
                    value = valueFromDesign;
                    type = pm.Type;
                    isVisible = isSourceParameterVisible;

                    resolved = true;
                }
            }

            if(!isRequired && pm.IsRequired)
                isRequired = true;

            // The scan stops early only when both facts are known; otherwise it goes on looking
            // for a required mapping. Example: M1 (not required, source absent) then M2 (required,
            // value "10k") gives M2's name, value "10k" and isRequired true.
            if(resolved && isRequired)
                break;
        }

        if(resolved)
            return true;

        if(anyMapping != null)
        {
            name = anyMapping.SourceParameter;
            type = anyMapping.Type;
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns an empty string when no mapping matches, and also when mappings match but none has a
    /// value.
    /// </summary>
    public static string GetParameterValueByName(string serverParameter,
        List<ParameterMapping> parameterMappingList, Dictionary<string, Parameter> sourceParameterList)
    {
        bool res = GetParameterInfoByName(serverParameter, parameterMappingList, sourceParameterList, 
            out _, out string value, out _, out _, out _);
        return res ? value : String.Empty;
    }

    /// <summary>
    /// Both checks are needed because "[ComponentType*]" does not contain the text
    /// "[ComponentType]".
    /// </summary>
    public static bool IsRelatedPathToComponentType(string path)
    {
        return !String.IsNullOrEmpty(path) &&
               (Utils.IsContainsText(path, MacrosComponentType) ||
                Utils.IsContainsText(path, MacrosComponentTypeStartWith));
    }

    /// <summary>
    /// The random GUID name gives each call its own folder; DeleteFolder can remove it afterwards.
    /// </summary>
    public static string CreateTempFolder()
    {
        string tempPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        if(!Directory.Exists(tempPath))
            Directory.CreateDirectory(tempPath);

        return tempPath;
    }

    /// <summary>
    /// Deletes recursively. Any failure, such as a locked file or a missing folder, is swallowed,
    /// so the folder may remain.
    /// </summary>
    public static void DeleteFolder(string path)
    {
        try
        {
            if(!String.IsNullOrEmpty(path))
                Directory.Delete(path, true);
        }
        catch
        {
        }
    }

    /// <summary>
    /// Schematic libraries give an empty string. Otherwise the component type setting is returned
    /// with its library and table macros filled in and its leading and trailing backslashes and
    /// spaces trimmed. Example: "\[LibraryName]\" for library "Caps" gives "Caps".
    /// </summary>
    public static string GetComponentTypeName(ILibrary library)
    {
        if(library.Settings.LibraryKind == TLibraryKind.SchematicLibrary)
            return string.Empty;

        string templateFilePath = library.Settings.ComponentType.Value ?? string.Empty;

        if(Utils.IsContainsText(templateFilePath, MacrosLibraryName))
            templateFilePath = ReplaceString(templateFilePath, MacrosLibraryName, library.ReadableName);

        if(library.Type == TLibraryType.eLibDatabase
           && Utils.IsContainsText(templateFilePath, MacrosTableName))
            templateFilePath = ReplaceString(templateFilePath, MacrosTableName, library.TableName);

        return templateFilePath.Trim('\\', ' ');
    }

    /// <summary>
    /// Example: "A\B\C" gives "A". A path without a backslash comes back whole, and a leading
    /// backslash gives an empty string.
    /// </summary>
    public static string GetRootFolder(string folderPath)
    {
        int findPosition = folderPath.IndexOf(@"\");
        if(findPosition == -1)
            return folderPath;

        return folderPath.Substring(0, findPosition);
    }

    public static bool IsNeedCreateTemplates(ILibrary library)
    {
        return library.Settings.ComponentTemplate.Action == ComponentTemplateAction.ctaCreateNew;
    }

    /// <summary>
    /// Null or empty counts as acceptable; any other value is acceptable only if the pattern finds
    /// no match.
    /// </summary>
    public static bool IsAvailableComponentTypeName(string value)
    {
        string patternPermittedChars = PatternPermittedComponentTypeNameChars;

        return string.IsNullOrEmpty(value) || !Regex.IsMatch(value, patternPermittedChars);
    }

    public static bool IsAvailableFolderPath(string value, bool isAvailableBackSlash)
    {
        if(string.IsNullOrEmpty(value))
            return true;

        // The starred macro is swapped for the plain one first, so the asterisk that belongs to
        // the macro is not tested against the pattern, whose character set contains '*'.
        string valueForCheck = ReplaceString(value, MacrosComponentTypeStartWith, MacrosComponentType);
        // When backslashes are allowed, the pattern without the backslash is used, and the other
        // way round.
        string patternPermittedChars = isAvailableBackSlash
            ? PatternPermittedFolderPathChars
            : PatternPermittedFolderPathCharsWithSlash;

        return !Regex.IsMatch(valueForCheck, patternPermittedChars);
    }

    public static string ReplaceUnsupportedFolderPathChars(string value, bool isAvailableBackSlash)
    {
        string patternPermittedChars = isAvailableBackSlash
            ? PatternPermittedFolderPathChars
            : PatternPermittedFolderPathCharsWithSlash;

        // Each match becomes an underscore.
        return Regex.Replace(value, patternPermittedChars, UnderlineChar);
    }

    /// <summary>
    /// Passes an empty string as the first argument of the client's dialog helper.
    /// </summary>
    public static DXP.TaskDialogResult RunTaskDialog(string title, string instruction,
        List<string> optionList, DXP.TaskDialogIcon icon)
    {
        return DXP.Utils.RunTaskDialog(string.Empty, title, instruction, optionList, icon);
    }

    public static string GetComponentTemplateNamingScheme(ILibrary library)
    {
        return GetEntityNamingScheme(library, EntityType.etComponentTemplate);
    }

    public static string GetComponentNamingScheme(ILibrary library)
    {
        return GetEntityNamingScheme(library, EntityType.etComponent);
    }

    public static string GetSymbolNamingScheme(ILibrary library)
    {
        return GetEntityNamingScheme(library, EntityType.etSymbol);
    }

    public static string GetFootprintNamingScheme(ILibrary library)
    {
        return GetEntityNamingScheme(library, EntityType.etFootprint);
    }

    public static string GetSimulationNamingScheme(ILibrary library)
    {
        return GetEntityNamingScheme(library, EntityType.etSimulation);
    }

    /// <summary>
    /// The datasheet template is read directly from the library settings, not from the entity-type
    /// list. An empty template falls back to the default scheme.
    /// </summary>
    public static string GetDatasheetNamingScheme(ILibrary library)
    {
        string datasheetNameTemplate = library.Settings.DatasheetNameTemplate;

        if(string.IsNullOrEmpty(datasheetNameTemplate))
            return DefaultNamingScheme;

        return datasheetNameTemplate;
    }

    /// <summary>
    /// The first GUID literal is passed as the content type and the second as the fallback folder
    /// type. The template's folder path supplies the folder type code when that folder exists on
    /// the server.
    /// </summary>
    public static string GetResolvedComponentTemplateNamingScheme(ILibrary library,
        ComponentTemplate template, IServerDataProvider serverDataProvider)
    {
        return ResolveEntityNamingScheme(GetComponentTemplateNamingScheme(library),
            "D26647D6-2546-4945-852E-CDE06B7E55AD", template.Name, template.FolderPath,
            "CB449B31-5EA7-460D-BA8D-03E27DE04F84", serverDataProvider);
    }

    public static string GetResolvedComponentNamingScheme(ILibrary library,
        ServerComponent component, IServerDataProvider serverDataProvider)
    {
        return ResolveEntityNamingScheme(GetComponentNamingScheme(library),
            "CB3C11C4-E317-11DF-B822-12313F0024A2", component.Name, component.FolderPath,
            "89B6B381-D64E-456E-BF2A-E08CBB186A84", serverDataProvider);
    }

    public static string GetResolvedSymbolNamingScheme(ILibrary library,
        LibraryModel model, IServerDataProvider serverDataProvider)
    {
        return ResolveEntityNamingScheme(GetSymbolNamingScheme(library), 
            "CB22DA24-E317-11DF-B822-12313F0024A2", model.Name, model.FolderPath, 
            "CA9FB298-E317-11DF-B822-12313F0024A2", serverDataProvider);
    }

    public static string GetResolvedFootprintNamingScheme(ILibrary library,
        LibraryModel model, IServerDataProvider serverDataProvider)
    {
        return ResolveEntityNamingScheme(GetFootprintNamingScheme(library), 
            "CB09A478-E317-11DF-B822-12313F0024A2", model.Name, model.FolderPath, 
            "CA868FAC-E317-11DF-B822-12313F0024A2", serverDataProvider);
    }

    public static string GetResolvedSimulationNamingScheme(ILibrary library,
        LibraryModel model, IServerDataProvider serverDataProvider)
    {
        return ResolveEntityNamingScheme(GetSimulationNamingScheme(library), 
            "CB8A2ED6-E317-11DF-B822-12313F0024A2", model.Name, model.FolderPath, 
            "6F88FE8D-EA44-4A12-AA14-209931C6EBA9", serverDataProvider);
    }

    public static string GetResolvedDatasheetNamingScheme(ILibrary library)
    {
        string namingScheme = GetDatasheetNamingScheme(library);

        // For datasheets only the content type code macro is filled in; the component name and
        // folder type macros stay as written.
        return ReplaceString(namingScheme, ServerMacrosContentTypeCode,
            ServerHelper.GetContentTypeCodeFromContentTypeGUID("E7A7EE4E-DBDC-4997-A540-238752C22516"));
    }

    /// <summary>
    /// If the module exists but is of another type, the cast throws InvalidCastException. An absent
    /// module gives null, which leads to the explicit exception.
    /// </summary>
    public static IComponentLibraryManager GetComponentLibraryManager()
    {
        IComponentLibraryManager libraryManager =
            (IComponentLibraryManager)GlobalVars.Client.GetServerModuleByName("UnifiedComponent");
        if(libraryManager == null)
            throw new Exception("ComponentLibraryManager not available");

        return libraryManager;
    }

    #endregion

    #region Static - private

    /// <summary>
    /// Replaces every occurrence case-insensitively, left to right, with no overlapping matches.
    /// Example: ("a\[libraryname]\[LibraryName]", "[LibraryName]", "R") gives "a\R\R". A source
    /// with no match comes back unchanged.
    /// </summary>
    public static string ReplaceString(string srcString, string oldValue, string newValue)
    {
        var sb = new StringBuilder();
        int previousIndex = 0;
        int index = srcString.IndexOf(oldValue, StringComparison.OrdinalIgnoreCase);
        while(index != -1)
        {
            sb.Append(srcString.Substring(previousIndex, index - previousIndex));
            sb.Append(newValue);
            // Searching goes on in the source just past the match, so the inserted value is never
            // searched and matches cannot overlap.
            index += oldValue.Length;

            previousIndex = index;
            index = srcString.IndexOf(oldValue, index, StringComparison.OrdinalIgnoreCase);
        }

        // Adds the text after the last match, or the whole source when nothing matched.
        sb.Append(srcString.Substring(previousIndex));
        return sb.ToString();
    }

    public static ModelLibraryType GetModelLibraryType(string libraryFilePath)
    {
        if(string.IsNullOrEmpty(libraryFilePath))
            return ModelLibraryType.Undefined;

        // Upper-casing makes the comparison case-insensitive. A path with no extension gives an
        // empty string and so Undefined.
        string extension = Path.GetExtension(libraryFilePath)?.ToUpper();
        if(string.IsNullOrEmpty(extension))
            return ModelLibraryType.Undefined;

        switch(extension)
        {
            case ".SCHLIB":
                return ModelLibraryType.Sch;

            case ".PCBLIB":
                return ModelLibraryType.Pcb;

            case ".SIMMODEL":
                return ModelLibraryType.Simulation;
        }

        return ModelLibraryType.Undefined;
    }

    public static ILibraryDataReader GetLibraryDataReader()
    {
        ILibraryServer libraryServer = (ILibraryServer)GlobalVars.Client.GetServerModuleByName(
            ServerNameIntegratedLibrary);
        if(libraryServer == null)
            throw new Exception("LibraryServer not available");

        ILibraryDataReader dataReader = libraryServer.GetDataReader();
        if(dataReader == null)
            throw new Exception("LibraryDataReader not available");

        return dataReader;
    }

    /// <summary>
    /// Any other ModelType value returns null.
    /// </summary>
    public static string ModelTypeToStr(ModelType value)
    {
        switch(value)
        {
            case ModelType.Symbol: return "SCHLIB";
            case ModelType.Footprint: return "PCBLIB";
            case ModelType.Simulation: return "SIM";
        }

        return null;
    }

    public static bool IsSupportedLibraryFile(string filePath)
    {
        if(string.IsNullOrEmpty(filePath))
            return false;

        string extension = Path.GetExtension(filePath);
        return SupportedLibraryFileExtensions.Contains(extension, StringComparer.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Matches only the .PcbLib extension, compared with Utils.IsSameText.
    /// </summary>
    public static bool IsPcbLibraryFile(string filePath)
    {
        if(String.IsNullOrEmpty(filePath))
            return false;

        return Utils.IsSameText(Path.GetExtension(filePath), FileExtensionPcbLibrary);
    }

    /// <summary>
    /// The explicit empty check matters because All returns true for an empty sequence.
    /// </summary>
    public static bool IsAllDBLibraries(ILibrary[] libraryList)
    {
        if(!libraryList.Any())
            return false;

        return libraryList.All(i => i.Type == TLibraryType.eLibDatabase);
    }

    /// <summary>
    /// Asks the runtime to clean up the COM wrappers created in the current context, then forces a
    /// full garbage collection.
    /// </summary>
    public static void CleanupUnusedObjects()
    {
        Marshal.CleanupUnusedObjectsInCurrentContext();
        GC.Collect();
    }

    /// <summary>
    /// Example: {".SchLib", ".PcbLib"} builds the filter "Library files
    /// (*.SchLib;*.PcbLib)|*.SchLib;*.PcbLib". Returns false with an empty array when no extensions
    /// are given or the dialog is cancelled.
    /// </summary>
    public static bool TryToChooseLibrary(string[] fileExtensions, bool allowMultiselect, string defaultPath,
        out string[] filePathes)
    {
        filePathes = new string[] { };
        if(!fileExtensions.Any())
            return false;

        string extensionString = string.Join(";", fileExtensions.Select(s => "*" + s));

        using(OpenFileDialog openFileDialog = new OpenFileDialog
              {
                  Multiselect = allowMultiselect,
                  Filter = $"Library files ({extensionString})|{extensionString}",
                  FilterIndex = 1
              })
        {
            // A default path that does not exist is ignored. RestoreDirectory is then set, so the
            // process's current directory is put back after the dialog closes.
            if(!string.IsNullOrEmpty(defaultPath) && Directory.Exists(defaultPath))
                openFileDialog.InitialDirectory = defaultPath;
            else
                openFileDialog.RestoreDirectory = true;

            if(openFileDialog.ShowDialog() != DialogResult.OK)
                return false;

            filePathes = openFileDialog.FileNames;
            return true;
        }
    }

    /// <summary>
    /// Case-insensitive, so "hrid" counts as a system name.
    /// </summary>
    public static bool ParameterNameIsSystem(string name)
    {
        return SystemParameterNamesList.Contains(name, StringComparer.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Backslash is allowed; a null pathName throws.
    /// </summary>
    public static bool IsInvalidPathChars(string pathName)
    {
        return pathName.Any(ch => IllegalPathChars.Contains(ch));
    }

    #endregion
    #region Helpers - private

    /// <summary>
    /// The monitor is fetched on first use and cached; while the client provides none, each call
    /// asks again. A cached but disabled monitor gives null, so the Track methods do nothing until
    /// it is enabled.
    /// </summary>
    private static IAnalyticsMonitor GetAnalyticsMonitor()
    {
        if(analyticsMonitor == null)
            analyticsMonitor = DXP.GlobalVars.Client?.GetClientAPI()?.GetAnalyticsMonitor();

        return (analyticsMonitor == null || analyticsMonitor.GetEnabled() == false) ? null : analyticsMonitor;
    }

    /// <summary>
    /// Falls back to DefaultNamingScheme when the library has no setting for the entity type or
    /// that setting's scheme is empty.
    /// </summary>
    private static string GetEntityNamingScheme(ILibrary library, EntityType entityType)
    {
        var settings = library.Settings.EntityTypeSettingList.FirstOrDefault(i => i.EntityType == entityType);

        string namingScheme = settings?.NamingScheme.Value;
        if(!string.IsNullOrEmpty(namingScheme))
            return namingScheme;

        return DefaultNamingScheme;
    }

    /// <summary>
    /// Walks the backslash path, starting with an empty parent GUID and looking up each segment
    /// under the folder found before it. Returns the last folder, or null as soon as any segment is
    /// missing.
    /// </summary>
    private static IULB_Folder FindExistentFolder(string folderPath, IServerDataProvider dataProvider)
    {
        if(string.IsNullOrEmpty(folderPath))
            return null;

        IULB_Folder existFolder = null;
        var segments = folderPath.Split(new [] { "\\" }, StringSplitOptions.RemoveEmptyEntries);
        foreach(string segment in segments)
        {
            if(string.IsNullOrEmpty(segment))
                continue;

            string segmentGUID = existFolder?.GetGUID() ?? string.Empty;
            existFolder = dataProvider.FindFolderByName(segmentGUID, segment);
            if(existFolder == null)
                return null;
        }

        return existFolder;
    }

    /// <summary>
    /// Builds the final path one segment at a time. While segments keep matching, each is replaced
    /// by the found folder's HRID, and that folder's GUID becomes the parent for the next lookup.
    /// After the first miss, folderNotFound stays true and the remaining segments are copied
    /// without asking the server, with "[ComponentType*]" replaced by componentType.
    /// </summary>
    private static string TryToFindExistentFolderPath(string folderPath, string componentType,
        IServerDataProvider dataProvider, out bool folderNotFound)
    {
        folderNotFound = false;
        string existentFolderGUID = string.Empty;
        var path = new StringBuilder();

        var segments = folderPath.Split(new [] { "\\" }, StringSplitOptions.RemoveEmptyEntries);
        foreach(string item in segments)
        {
            if(string.IsNullOrEmpty(item))
                continue;

            if(path.Length != 0)
                path.Append("\\");

            string segment = string.Empty;
            var startWithComponentTypeMacro = Utils.IsContainsText(item, MacrosComponentTypeStartWith);

            if(folderNotFound)
            {
                segment = startWithComponentTypeMacro 
                    ? ReplaceString(item, MacrosComponentTypeStartWith, componentType)
                    : item;
            }
            else
            {
                Rt_EDMS.IULB_Folder folder = null;

                if(startWithComponentTypeMacro)
                {
                    var escapedMacro = Regex.Escape(MacrosComponentTypeStartWith);
                    var aliases = GetAliasesForComponentType(componentType);

                    foreach(var alias in aliases)
                    {
                        var autoDotPattern = Regex.Escape(alias) + ".*";
                        var autoEscapedFolder = Regex.Escape(item);

                        // Example: item "[ComponentType*]" with type "Resistors" escapes to
                        // "\[ComponentType\*]". The escaped macro inside it becomes "Resistors.*",
                        // giving the pattern "^Resistors.*", which can match a folder such as
                        // "Resistors SMD". Aliases are tried in order until one finds a folder.
                        var autoPattern = "^" + ReplaceString(autoEscapedFolder, escapedMacro, autoDotPattern);

                        folder = dataProvider.FindFolderByNamePattern(existentFolderGUID, autoPattern);
                        if(folder != null)
                            break;
                    }
                }
                else
                {
                    folder = dataProvider.FindFolderByName(existentFolderGUID, item);
                }

                if(folder == null)
                {
                    folderNotFound = true;
                    segment = startWithComponentTypeMacro
                        ? ReplaceString(item, MacrosComponentTypeStartWith, componentType)
                        : item;
                }
                else
                {
                    existentFolderGUID = folder.GetGUID();
                    // The path takes the found folder's HRID instead of the configured text.
                    segment = folder.GetHRID();
                }
            }

            path.Append(segment);
        }

        return path.ToString();
    }

    /// <summary>
    /// The three spellings of the crystal and oscillator type are treated as one group, so a folder
    /// named with any of them can be found. Every other value is its own only alias.
    /// </summary>
    private static string[] GetAliasesForComponentType(string value)
    {
        if(Utils.IsSameText(value, "Crystal & Oscillator") ||
           Utils.IsSameText(value, "Crystals & Oscillators") ||
           Utils.IsSameText(value, "Crystals&Oscillators"))
        {
            return new[] {"Crystal & Oscillator", "Crystals & Oscillators", "Crystals&Oscillators"};
        }

        return new[] {value};
    }

    /// <summary>
    /// Example: "Passive\Resistors" gives "Resistors"; an empty name, or one of only backslashes,
    /// gives "&lt;NoValue&gt;".
    /// </summary>
    private static string GetTargetComponentTypeName(string fullComponentTypeName)
    {
        if(string.IsNullOrEmpty(fullComponentTypeName))
            return ParameterEmptyValue;

        var names = fullComponentTypeName.Split(new [] { "\\" }, StringSplitOptions.RemoveEmptyEntries);
        if(names.Length == 0)
            return ParameterEmptyValue;

        return names.Last();
    }

    /// <summary>
    /// Each macro is replaced only when it is present. The folder is looked up only when the scheme
    /// asks for the folder type code. Its folder type GUID is used when the whole path exists on
    /// the server, and folderTypeGuid is used otherwise.
    /// </summary>
    private static string ResolveEntityNamingScheme(string namingScheme, string contentTypeGuid, string name,
        string folderPath, string folderTypeGuid, IServerDataProvider serverDataProvider)
    {
        string resolved = namingScheme;

        if(Utils.IsContainsText(resolved, ServerMacrosContentTypeCode))
            resolved = ReplaceString(resolved, ServerMacrosContentTypeCode,
                ServerHelper.GetContentTypeCodeFromContentTypeGUID(contentTypeGuid));

        if(Utils.IsContainsText(resolved, ServerMacrosComponentName))
            resolved = ReplaceString(resolved, ServerMacrosComponentName, name);

        if(Utils.IsContainsText(resolved, ServerMacrosFolderTypeCode))
        {
            var folder = FindExistentFolder(folderPath, serverDataProvider);

            resolved = ReplaceString(resolved, ServerMacrosFolderTypeCode,
                ServerHelper.GetFolderTypeCodeFromFolderTypeGUID(folder?.GetFolderTypeGUID() ?? folderTypeGuid));
        }

        return resolved;
    }
    #endregion
}
