/*
 * Holds the general BOM output options and moves them to and from an IParameterList or another
 * configuration object. These cover export behaviour, data sources, template identifiers, batch
 * mode, form size, supplier pricing and view type. ImportFrom reads every key with a fallback from
 * a private default instance, ExportTo writes the same keys, and Assign copies each property. Enum
 * properties are stored as integers. ParamName, DefaultConfig and the three methods each list the
 * same properties, so a new property must be added to all of them to be saved, restored and
 * copied.
 */
namespace Melnotro.BOM.Output.Config;

using ActiveBOM;
using BOM;

internal sealed class GeneralConfiguration : IGeneralConfiguration, IExportableImportable<IParameterList>, IExportable<IParameterList>, IImportable<IParameterList>, ICopyable<IGeneralConfiguration>
{
    // ParamName

    private static class ParamName
    {
        public const string OpenExported               = "OpenExported";
        public const string AddToProject               = "AddToProject";
        public const string ReportBOMViolationsInMessages = "ReportBOMViolationsInMessages";
        public const string ForceFit                   = "ForceFit";
        public const string NotFitted                  = "NotFitted";
        public const string Database                   = "Database";
        public const string DatabasePriority           = "DatabasePriority";
        public const string IncludePcbData             = "IncludePcbData";
        public const string IncludeVaultData           = "IncludeVaultData";
        public const string IncludeCloudData           = "IncludeCloudData";
        public const string IncludeDocumentData        = "IncludeDocumentData";
        public const string IncludeAlternatives        = "IncludeAlternatives";
        public const string ShowExportOptions          = "ShowExportOptions";
        public const string TemplateFilename           = "TemplateFilename";
        public const string TemplateVaultGuid          = "TemplateVaultGuid";
        public const string TemplateItemGuid           = "TemplateItemGuid";
        public const string TemplateRevisionGuid       = "TemplateRevisionGuid";
        public const string BatchMode                  = "BatchMode";
        public const string FormWidth                  = "FormWidth";
        public const string FormHeight                 = "FormHeight";
        public const string SupplierProdQty            = "SupplierProdQty";
        public const string SupplierAutoQty            = "SupplierAutoQty";
        public const string SupplierUseCachedPricing   = "SupplierUseCachedPricing";
        public const string SupplierCurrency           = "SupplierCurrency";
        public const string SolutionsPerItem           = "SolutionsPerItem";
        public const string SuppliersPerSolution       = "SuppliersPerSolution";
        public const string ViewType                   = "ViewType";
        public const string BomSetName                 = "BomSetName";
    }
    
    /// <summary>
    /// Fallback source for ImportFrom and the template behind Defaults. Among the flags, only
    /// IncludeDocumentData and ShowExportOptions are true. The template GUIDs and BomSetName start
    /// as null, TemplateFilename as the empty string, and BatchMode as UsePreviousSettings.
    /// </summary>
    private static IGeneralConfiguration DefaultConfig { get; } = new GeneralConfiguration
                                                                  {
                                                                      OpenExported               = false,
                                                                      AddToProject               = false,
                                                                      ReportBOMViolationsInMessages = false,
                                                                      ForceFit                   = false,
                                                                      NotFitted                  = false,
                                                                      Database                   = false,
                                                                      DatabasePriority           = false,
                                                                      IncludePcbData             = false,
                                                                      IncludeVaultData           = false,
                                                                      IncludeCloudData           = false,
                                                                      IncludeDocumentData        = true,
                                                                      IncludeAlternatives        = false,
                                                                      ShowExportOptions          = true,
                                                                      TemplateFilename           = string.Empty,
                                                                      TemplateVaultGuid          = null,
                                                                      TemplateItemGuid           = null,
                                                                      TemplateRevisionGuid       = null,
                                                                      BatchMode                  = BomReportMode.UsePreviousSettings,
                                                                      FormWidth                  = 1200,
                                                                      FormHeight                 = 710,
                                                                      SupplierProdQty            = 1,
                                                                      SupplierAutoQty            = false,
                                                                      SupplierUseCachedPricing   = false,
                                                                      SupplierCurrency           = "USD",
                                                                      SolutionsPerItem           = 1,
                                                                      SuppliersPerSolution       = 1,
                                                                      ViewType                   = ActiveBomViewMode.Base,
                                                                      BomSetName                 = null,
                                                                   };

    /// <summary>
    /// Leaves every property at its type default (false, zero or null, and the zero value for
    /// enums), not at DefaultConfig's values; use Defaults to get those.
    /// </summary>
    public GeneralConfiguration()
    {
    }

    /// <summary>
    /// Copies every property of other, as Defaults does from DefaultConfig.
    /// </summary>
    public GeneralConfiguration(IGeneralConfiguration other)
    {
        Assign(other);
    }

    /// <summary>
    /// Returns a new copy on each call, so changing it cannot affect the fallbacks ImportFrom reads
    /// from DefaultConfig.
    /// </summary>
    public static IGeneralConfiguration Defaults => new GeneralConfiguration(DefaultConfig);

    // IGeneralConfiguration
    public bool OpenExported { get; set; }
    public bool AddToProject { get; set; }
    public bool ReportBOMViolationsInMessages { get; set; }
    public bool ForceFit { get; set; }
    public bool NotFitted { get; set; }
    public bool Database { get; set; }
    public bool DatabasePriority { get; set; }
    public bool IncludePcbData { get; set; }
    public bool IncludeVaultData { get; set; }
    public bool IncludeCloudData { get; set; }
    public bool IncludeDocumentData { get; set; }
    public bool IncludeAlternatives { get; set; }
    public bool ShowExportOptions { get; set; }
    /// <summary>
    /// TemplateFilename defaults to the empty string while the three template GUIDs default to
    /// null, so code reading them has to handle both forms.
    /// </summary>
    public string? TemplateFilename { get; set; }
    /// <summary>
    /// The template identifiers are kept as plain strings and are never parsed here.
    /// </summary>
    public string? TemplateVaultGuid { get; set; }
    public string? TemplateItemGuid { get; set; }
    public string? TemplateRevisionGuid { get; set; }
    /// <summary>
    /// Stored as its integer value under the BatchMode key.
    /// </summary>
    public BomReportMode BatchMode { get; set; }
    /// <summary>
    /// FormWidth and FormHeight default to 1200 and 710 when nothing is stored.
    /// </summary>
    public int FormWidth { get; set; }
    public int FormHeight { get; set; }
    /// <summary>
    /// SupplierProdQty, SolutionsPerItem and SuppliersPerSolution all default to 1, and
    /// SupplierCurrency defaults to "USD".
    /// </summary>
    public int SupplierProdQty { get; set; }
    public bool SupplierAutoQty { get; set; }
    public bool SupplierUseCachedPricing { get; set; }
    public string? SupplierCurrency { get; set; }
    public int SolutionsPerItem { get; set; }
    public int SuppliersPerSolution { get; set; }
    /// <summary>
    /// Defaults to ActiveBomViewMode.Base and is stored as an integer.
    /// </summary>
    public ActiveBomViewMode ViewType { get; set; }
    public string? BomSetName { get; set; }

    /// <summary>
    /// Each property is read with DefaultConfig's value as the fallback. A key missing from the
    /// list therefore gives the default, for example 1200 for FormWidth.
    /// </summary>
    public void ImportFrom(IParameterList parameters)
    {
        OpenExported                 = parameters.Get(ParamName.OpenExported, DefaultConfig.OpenExported);
        AddToProject                 = parameters.Get(ParamName.AddToProject, DefaultConfig.AddToProject);
        ReportBOMViolationsInMessages = parameters.Get(ParamName.ReportBOMViolationsInMessages, DefaultConfig.ReportBOMViolationsInMessages);
        ForceFit                     = parameters.Get(ParamName.ForceFit, DefaultConfig.ForceFit);
        NotFitted                    = parameters.Get(ParamName.NotFitted, DefaultConfig.NotFitted);
        Database                     = parameters.Get(ParamName.Database, DefaultConfig.Database);
        DatabasePriority             = parameters.Get(ParamName.DatabasePriority, DefaultConfig.DatabasePriority);
        IncludePcbData               = parameters.Get(ParamName.IncludePcbData, DefaultConfig.IncludePcbData);
        IncludeVaultData             = parameters.Get(ParamName.IncludeVaultData, DefaultConfig.IncludeVaultData);
        IncludeCloudData             = parameters.Get(ParamName.IncludeCloudData, DefaultConfig.IncludeCloudData);
        IncludeDocumentData          = parameters.Get(ParamName.IncludeDocumentData, DefaultConfig.IncludeDocumentData);
        IncludeAlternatives          = parameters.Get(ParamName.IncludeAlternatives, DefaultConfig.IncludeAlternatives);
        ShowExportOptions            = parameters.Get(ParamName.ShowExportOptions, DefaultConfig.ShowExportOptions);
        // The GUIDs and BomSetName have a null fallback, while TemplateFilename falls back to the
        // empty string.
        TemplateFilename             = parameters.Get(ParamName.TemplateFilename, DefaultConfig.TemplateFilename);
        TemplateVaultGuid            = parameters.Get(ParamName.TemplateVaultGuid, DefaultConfig.TemplateVaultGuid);
        TemplateItemGuid             = parameters.Get(ParamName.TemplateItemGuid, DefaultConfig.TemplateItemGuid);
        TemplateRevisionGuid         = parameters.Get(ParamName.TemplateRevisionGuid, DefaultConfig.TemplateRevisionGuid);
        // Enums are read as int and cast back. The cast keeps any integer, including one that
        // matches no BomReportMode member.
        BatchMode                    = (BomReportMode)parameters.Get(ParamName.BatchMode, (int)DefaultConfig.BatchMode);
        FormWidth                    = parameters.Get(ParamName.FormWidth, DefaultConfig.FormWidth);
        FormHeight                   = parameters.Get(ParamName.FormHeight, DefaultConfig.FormHeight);
        SupplierProdQty              = parameters.Get(ParamName.SupplierProdQty, DefaultConfig.SupplierProdQty);
        SupplierAutoQty              = parameters.Get(ParamName.SupplierAutoQty, DefaultConfig.SupplierAutoQty);
        SupplierUseCachedPricing     = parameters.Get(ParamName.SupplierUseCachedPricing, DefaultConfig.SupplierUseCachedPricing);
        SupplierCurrency             = parameters.Get(ParamName.SupplierCurrency, DefaultConfig.SupplierCurrency);
        SolutionsPerItem             = parameters.Get(ParamName.SolutionsPerItem, DefaultConfig.SolutionsPerItem);
        SuppliersPerSolution         = parameters.Get(ParamName.SuppliersPerSolution, DefaultConfig.SuppliersPerSolution);
        // ViewType is decoded the same way, with Base's integer as the fallback.
        ViewType                     = (ActiveBomViewMode)parameters.Get(ParamName.ViewType, (int)DefaultConfig.ViewType);
        BomSetName                   = parameters.Get(ParamName.BomSetName, DefaultConfig.BomSetName);
    }

    /// <summary>
    /// Writes all 28 keys on every call, whether or not a value equals its default, so the list
    /// always holds a full set.
    /// </summary>
    public void ExportTo(IParameterList parameters)
    {
        parameters.Set(ParamName.OpenExported, OpenExported);
        parameters.Set(ParamName.AddToProject, AddToProject);
        parameters.Set(ParamName.ReportBOMViolationsInMessages, ReportBOMViolationsInMessages);
        parameters.Set(ParamName.ForceFit, ForceFit);
        parameters.Set(ParamName.NotFitted, NotFitted);
        parameters.Set(ParamName.Database, Database);
        parameters.Set(ParamName.DatabasePriority, DatabasePriority);
        parameters.Set(ParamName.IncludePcbData, IncludePcbData);
        parameters.Set(ParamName.IncludeVaultData, IncludeVaultData);
        parameters.Set(ParamName.IncludeCloudData, IncludeCloudData);
        parameters.Set(ParamName.IncludeDocumentData, IncludeDocumentData);
        parameters.Set(ParamName.IncludeAlternatives, IncludeAlternatives);
        parameters.Set(ParamName.ShowExportOptions, ShowExportOptions);
        parameters.Set(ParamName.TemplateFilename, TemplateFilename);
        parameters.Set(ParamName.TemplateVaultGuid, TemplateVaultGuid);
        parameters.Set(ParamName.TemplateItemGuid, TemplateItemGuid);
        parameters.Set(ParamName.TemplateRevisionGuid, TemplateRevisionGuid);
        // Enums are written as integers to match the int reads in ImportFrom.
        parameters.Set(ParamName.BatchMode, (int)BatchMode);
        parameters.Set(ParamName.FormWidth, FormWidth);
        parameters.Set(ParamName.FormHeight, FormHeight);
        parameters.Set(ParamName.SupplierProdQty, SupplierProdQty);
        parameters.Set(ParamName.SupplierAutoQty, SupplierAutoQty);
        parameters.Set(ParamName.SupplierUseCachedPricing, SupplierUseCachedPricing);
        parameters.Set(ParamName.SupplierCurrency, SupplierCurrency);
        parameters.Set(ParamName.SolutionsPerItem, SolutionsPerItem);
        parameters.Set(ParamName.SuppliersPerSolution, SuppliersPerSolution);
        parameters.Set(ParamName.ViewType, (int)ViewType);
        parameters.Set(ParamName.BomSetName, BomSetName);
    }
    
    // ICopyable<IGeneralConfiguration>

    public void Assign(IGeneralConfiguration other)
    {
        OpenExported = other.OpenExported;
        AddToProject = other.AddToProject;
        ReportBOMViolationsInMessages = other.ReportBOMViolationsInMessages;
        ForceFit = other.ForceFit;
        NotFitted = other.NotFitted;
        Database = other.Database;
        DatabasePriority = other.DatabasePriority;
        IncludePcbData = other.IncludePcbData;
        IncludeVaultData = other.IncludeVaultData;
        IncludeCloudData = other.IncludeCloudData;
        IncludeDocumentData = other.IncludeDocumentData;
        IncludeAlternatives = other.IncludeAlternatives;
        ShowExportOptions = other.ShowExportOptions;
        TemplateFilename = other.TemplateFilename;
        TemplateVaultGuid = other.TemplateVaultGuid;
        TemplateItemGuid = other.TemplateItemGuid;
        TemplateRevisionGuid = other.TemplateRevisionGuid;
        BatchMode = other.BatchMode;
        FormWidth = other.FormWidth;
        FormHeight = other.FormHeight;
        SupplierProdQty = other.SupplierProdQty;
        SupplierAutoQty = other.SupplierAutoQty;
        SupplierUseCachedPricing = other.SupplierUseCachedPricing;
        SupplierCurrency = other.SupplierCurrency;
        SolutionsPerItem = other.SolutionsPerItem;
        SuppliersPerSolution = other.SuppliersPerSolution;
        ViewType = other.ViewType;
        BomSetName = other.BomSetName;
    }

    public void CopyFrom(IGeneralConfiguration source)
    {
        Assign(source);
    }

    /// <summary>
    /// Reverse of CopyFrom: the destination is taken through its copyable view and assigned from
    /// this object.
    /// </summary>
    public void CopyTo(IGeneralConfiguration destination)
    {
        CopyableHelper.AsCopyable<IGeneralConfiguration>(destination).Assign(this);
    }
}
