/*
 * Enumerations for the CAD model: the kind of CAD data, the kind of entity, the value type of a
 * property, and the kind of referenced file, whose members carry explicit numbers and display
 * names.
 */
namespace SelsaRix.Serializer.Model
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using ConfigurationStore;
    using ConfigurationStore.Enums;

    public enum CADDataType
    {
        /// <summary>
        /// Default is 0, so a CADFileDataType never set stays Default.
        /// </summary>
        Default,
        Part,
        Assembly
    }

    public enum CADEntityType
    {
        Undefined,
        Assembly,
        Part,
        Level,
        FamilySymbol,
        FamilyInstance,
        File,
        Folder,
        Document,
        // The names that the Melnotro add-in (224) uses.
        BOM,
        CADComponent
    }

    public enum CADPropertyType
    {
        /// <summary>
        /// The @ prefix lets keywords serve as member names; the names themselves are string,
        /// double and bool.
        /// </summary>
        @string,
        @double,
        @bool,
        list,
        reference,
        link
    }

    /// <summary>
    /// Numbers are explicit, so adding or reordering members leaves existing values unchanged; the
    /// member name, via ToString, also names the folder SaveIfNotExist writes into, so renaming one
    /// moves where files go.
    /// </summary>
    public enum CADReferenceDataType
    {
        Thumbnail = 0,
        [SelsaRix.ConfigurationStore.Enums.Display(DisplayName = "CAD")]
        ModelFile = 5,
        [SelsaRix.ConfigurationStore.Enums.Display(DisplayName = "2D PDF")]
        Pdf2Dfile = 10,
        [SelsaRix.ConfigurationStore.Enums.Display(DisplayName = "3D PDF")]
        Pdf3Dfile = 11,
        [SelsaRix.ConfigurationStore.Enums.Display(DisplayName = "Drawing")]
        Drawing = 15,
        [SelsaRix.ConfigurationStore.Enums.Display(DisplayName = "DXF Drawing")]
        DxfDrawing = 16,
        [SelsaRix.ConfigurationStore.Enums.Display(DisplayName = "STEP model")]
        StepModelFile = 17,
        [SelsaRix.ConfigurationStore.Enums.Display(DisplayName = "STL model")]
        StlModelFile = 18,
        [SelsaRix.ConfigurationStore.Enums.Display(DisplayName = "Autodesk Viewer")]
        View3Dfile = 20,
        [SelsaRix.ConfigurationStore.Enums.Display(DisplayName = "SLDDRW Drawing")]
        DrwDrawings = 21,
        [SelsaRix.ConfigurationStore.Enums.Display(DisplayName = "Link to file")]
        WindowsReference = 22,
        /// <summary>
        /// Shares its display name with StepModelFile, as StlPartOrAssembly does with StlModelFile,
        /// so a display name alone doesn't tell them apart.
        /// </summary>
        [SelsaRix.ConfigurationStore.Enums.Display(DisplayName = "STEP model")]
        StepPartOrAssembly = 23,
        [SelsaRix.ConfigurationStore.Enums.Display(DisplayName = "IDW Drawing")]
        IdwDrawings = 24,
        [SelsaRix.ConfigurationStore.Enums.Display(DisplayName = "Sheetmetal DXF")]
        DxfCadFile = 25,
        [SelsaRix.ConfigurationStore.Enums.Display(DisplayName = "STL model")]
        StlPartOrAssembly = 26,
        [SelsaRix.ConfigurationStore.Enums.Display(DisplayName = "Parasolid model")]
        ParasolidCadFiles = 27,
        [SelsaRix.ConfigurationStore.Enums.Display(DisplayName = "DWG Drawing")]
        DwgDrawing = 28
    }
}
