namespace Melnotro.Common.Dialogs.Properties {
    using System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Melnotro.Common.Dialogs.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add to all plots.
        /// </summary>
        public static string FabricationDialog_AddToAllPlots {
            get {
                return ResourceManager.GetString("FabricationDialog.AddToAllPlots", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string FabricationDialog_Cancel {
            get {
                return ResourceManager.GetString("FabricationDialog_Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drill drawing....
        /// </summary>
        public static string FabricationDialog_Drill_drawing {
            get {
                return ResourceManager.GetString("FabricationDialog_Drill_drawing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drill guide....
        /// </summary>
        public static string FabricationDialog_Drill_guide {
            get {
                return ResourceManager.GetString("FabricationDialog_Drill_guide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mechanical Layer.
        /// </summary>
        public static string FabricationDialog_MechanicalLayer {
            get {
                return ResourceManager.GetString("FabricationDialog.MechanicalLayer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select.
        /// </summary>
        public static string FabricationDialog_Select {
            get {
                return ResourceManager.GetString("FabricationDialog_Select", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected.
        /// </summary>
        public static string FabricationDialog_Selected {
            get {
                return ResourceManager.GetString("FabricationDialog_Selected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select layer(s) from the library.
        /// </summary>
        public static string FabricationDialog_SelectLayer {
            get {
                return ResourceManager.GetString("FabricationDialog_SelectLayer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Apply.
        /// </summary>
        public static string PrintPreviewDialog_Apply {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_Apply", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Press key to select End Point....
        /// </summary>
        public static string PrintPreviewDialog_AreaToPoint_EndPoint {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_AreaToPoint_EndPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Entire Sheet.
        /// </summary>
        public static string PrintPreviewDialog_AreaToPoint_EntireSheet {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_AreaToPoint_EntireSheet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Specific Area.
        /// </summary>
        public static string PrintPreviewDialog_AreaToPoint_SpecificArea {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_AreaToPoint_SpecificArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Specific Area Select display area button.
        /// </summary>
        public static string PrintPreviewDialog_AreaToPoint_SpecificAreaSelect {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_AreaToPoint_SpecificAreaSelect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Press key to select Start Point....
        /// </summary>
        public static string PrintPreviewDialog_AreaToPoint_StartPoint {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_AreaToPoint_StartPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Area to Point.
        /// </summary>
        public static string PrintPreviewDialog_AreaToPoint_Title {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_AreaToPoint_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type.
        /// </summary>
        public static string PrintPreviewDialog_AreaToPoint_Type {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_AreaToPoint_Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string PrintPreviewDialog_Cancel {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Documents are empty.
        /// </summary>
        public static string PrintPreviewDialog_CollectDataError {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_CollectDataError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nothing to preview.
        /// </summary>
        public static string PrintPreviewDialog_EmptyPreview {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_EmptyPreview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        public static string PrintPreviewDialog_Error {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string PrintPreviewDialog_General_Cancel {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_General_Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Continue?.
        /// </summary>
        public static string PrintPreviewDialog_General_ContinueQuestion {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_General_ContinueQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preview....
        /// </summary>
        public static string PrintPreviewDialog_General_Preview {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_General_Preview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preview Pattern.
        /// </summary>
        public static string PrintPreviewDialog_General_PreviewPattern {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_General_PreviewPattern", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print.
        /// </summary>
        public static string PrintPreviewDialog_General_Print {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_General_Print", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SetPrinter as Default.
        /// </summary>
        public static string PrintPreviewDialog_General_SetPrinterAsDefault {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_General_SetPrinterAsDefault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to General.
        /// </summary>
        public static string PrintPreviewDialog_GeneralSection_Title {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_GeneralSection_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Information.
        /// </summary>
        public static string PrintPreviewDialog_Information {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_Information", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        public static string PrintPreviewDialog_MessageBoxErrorCaption {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_MessageBoxErrorCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ok.
        /// </summary>
        public static string PrintPreviewDialog_Ok {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_Ok", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Color.
        /// </summary>
        public static string PrintPreviewDialog_PageSettings_Color {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_PageSettings_Color", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Color Set.
        /// </summary>
        public static string PrintPreviewDialog_PageSettings_ColorSet {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_PageSettings_ColorSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gray.
        /// </summary>
        public static string PrintPreviewDialog_PageSettings_Gray {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_PageSettings_Gray", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mono.
        /// </summary>
        public static string PrintPreviewDialog_PageSettings_Mono {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_PageSettings_Mono", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Orientation.
        /// </summary>
        public static string PrintPreviewDialog_PageSettings_Orientation {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_PageSettings_Orientation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Landscape.
        /// </summary>
        public static string PrintPreviewDialog_PageSettings_OrientationLandscape {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_PageSettings_OrientationLandscape", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Portrait.
        /// </summary>
        public static string PrintPreviewDialog_PageSettings_OrientationPortrait {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_PageSettings_OrientationPortrait", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Size.
        /// </summary>
        public static string PrintPreviewDialog_PageSettings_PageSize {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_PageSettings_PageSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Page Settings.
        /// </summary>
        public static string PrintPreviewDialog_PageSettings_Title {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_PageSettings_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;file_name&gt; - Print Preview.
        /// </summary>
        public static string PrintPreviewDialog_Preview_Header {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_Preview_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Page {0} of {1}.
        /// </summary>
        public static string PrintPreviewDialog_Preview_PageOf {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_Preview_PageOf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy.
        /// </summary>
        public static string PrintPreviewDialog_PreviewMenuItem_Copy {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_PreviewMenuItem_Copy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export To Image.
        /// </summary>
        public static string PrintPreviewDialog_PreviewMenuItem_ExportToImage {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_PreviewMenuItem_ExportToImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Grid.
        /// </summary>
        public static string PrintPreviewDialog_PreviewMenuItem_ShowGrid {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_PreviewMenuItem_ShowGrid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Margin.
        /// </summary>
        public static string PrintPreviewDialog_PreviewMenuItem_ShowMargin {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_PreviewMenuItem_ShowMargin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Print Region.
        /// </summary>
        public static string PrintPreviewDialog_PreviewMenuItem_ShowPrintRegion {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_PreviewMenuItem_ShowPrintRegion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zoom In.
        /// </summary>
        public static string PrintPreviewDialog_PreviewMenuItem_ZoomIn {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_PreviewMenuItem_ZoomIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zoom Out.
        /// </summary>
        public static string PrintPreviewDialog_PreviewMenuItem_ZoomOut {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_PreviewMenuItem_ZoomOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print.
        /// </summary>
        public static string PrintPreviewDialog_Print {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_Print", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add Printer.
        /// </summary>
        public static string PrintPreviewDialog_PrinterAndPresetsSettings_AddPrinter {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_PrinterAndPresetsSettings_AddPrinter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copies.
        /// </summary>
        public static string PrintPreviewDialog_PrinterAndPresetsSettings_Copies {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_PrinterAndPresetsSettings_Copies", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Printer.
        /// </summary>
        public static string PrintPreviewDialog_PrinterAndPresetsSettings_Printer {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_PrinterAndPresetsSettings_Printer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Printer Settings.
        /// </summary>
        public static string PrintPreviewDialog_PrinterAndPresetsSettings_PrinterSettings {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_PrinterAndPresetsSettings_PrinterSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print Range.
        /// </summary>
        public static string PrintPreviewDialog_PrinterAndPresetsSettings_PrintRange {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_PrinterAndPresetsSettings_PrintRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All Pages.
        /// </summary>
        public static string PrintPreviewDialog_PrinterAndPresetsSettings_PrintRangeAllPages {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_PrinterAndPresetsSettings_PrintRangeAllPages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current sheet.
        /// </summary>
        public static string PrintPreviewDialog_PrinterAndPresetsSettings_PrintRangeCurrent {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_PrinterAndPresetsSettings_PrintRangeCurrent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pages from.
        /// </summary>
        public static string PrintPreviewDialog_PrinterAndPresetsSettings_PrintRangeFrom {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_PrinterAndPresetsSettings_PrintRangeFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To.
        /// </summary>
        public static string PrintPreviewDialog_PrinterAndPresetsSettings_PrintRangeTo {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_PrinterAndPresetsSettings_PrintRangeTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print to File.
        /// </summary>
        public static string PrintPreviewDialog_PrinterAndPresetsSettings_PrintToFile {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_PrinterAndPresetsSettings_PrintToFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set as Default.
        /// </summary>
        public static string PrintPreviewDialog_PrinterAndPresetsSettings_SetAsDefault {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_PrinterAndPresetsSettings_SetAsDefault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Printer &amp; Presets Settings.
        /// </summary>
        public static string PrintPreviewDialog_PrinterAndPresetsSettings_Title {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_PrinterAndPresetsSettings_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value should be greater than 0.
        /// </summary>
        public static string PrintPreviewDialog_PrintersSettings_ValueShouldBeGreaterThanZero {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_PrintersSettings_ValueShouldBeGreaterThanZero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value should be integer.
        /// </summary>
        public static string PrintPreviewDialog_PrintersSettings_ValueShouldBeInteger {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_PrintersSettings_ValueShouldBeInteger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value should be less or equal {0} - pages count.
        /// </summary>
        public static string PrintPreviewDialog_PrintersSettings_ValueShouldBeLessOrEqualPageCount {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_PrintersSettings_ValueShouldBeLessOrEqualPageCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value should be less or equal {0}.
        /// </summary>
        public static string PrintPreviewDialog_PrintersSettings_ValueShouldBeLessOrEqualTo {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_PrintersSettings_ValueShouldBeLessOrEqualTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value should be more or equal {0}.
        /// </summary>
        public static string PrintPreviewDialog_PrintersSettings_ValueShouldBeMoreOrEqual {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_PrintersSettings_ValueShouldBeMoreOrEqual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Printing.
        /// </summary>
        public static string PrintPreviewDialog_Printing {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_Printing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Refresh F5.
        /// </summary>
        public static string PrintPreviewDialog_RefreshHotkey {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_RefreshHotkey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Refresh.
        /// </summary>
        public static string PrintPreviewDialog_RefreshPreview {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_RefreshPreview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Refresh F5.
        /// </summary>
        public static string PrintPreviewDialog_RefreshWithHotkey {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_RefreshWithHotkey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Refresh.
        /// </summary>
        public static string PrintPreviewDialog_RefreshWithoutHotkey {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_RefreshWithoutHotkey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File is required.
        /// </summary>
        public static string PrintPreviewDialog_SaveFileRequired {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_SaveFileRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Actual Size.
        /// </summary>
        public static string PrintPreviewDialog_ScaleAndPositionSettings_ActualSize {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_ScaleAndPositionSettings_ActualSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Center.
        /// </summary>
        public static string PrintPreviewDialog_ScaleAndPositionSettings_Center {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_ScaleAndPositionSettings_Center", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fit On Page.
        /// </summary>
        public static string PrintPreviewDialog_ScaleAndPositionSettings_FitOnPage {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_ScaleAndPositionSettings_FitOnPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to H Offset.
        /// </summary>
        public static string PrintPreviewDialog_ScaleAndPositionSettings_HOffset {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_ScaleAndPositionSettings_HOffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Horizontal Offset.
        /// </summary>
        public static string PrintPreviewDialog_ScaleAndPositionSettings_HorizontalOffset {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_ScaleAndPositionSettings_HorizontalOffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scale %.
        /// </summary>
        public static string PrintPreviewDialog_ScaleAndPositionSettings_Scale {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_ScaleAndPositionSettings_Scale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scale.
        /// </summary>
        public static string PrintPreviewDialog_ScaleAndPositionSettings_ScaleMode {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_ScaleAndPositionSettings_ScaleMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scale &amp; Position Settings.
        /// </summary>
        public static string PrintPreviewDialog_ScaleAndPositionSettings_Title {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_ScaleAndPositionSettings_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vertical Offset.
        /// </summary>
        public static string PrintPreviewDialog_ScaleAndPositionSettings_VerticalOffset {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_ScaleAndPositionSettings_VerticalOffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to V Offset.
        /// </summary>
        public static string PrintPreviewDialog_ScaleAndPositionSettings_VOffset {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_ScaleAndPositionSettings_VOffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to settings has changed.
        /// </summary>
        public static string PrintPreviewDialog_SettingsChanged1 {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_SettingsChanged1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You need to update preview.
        /// </summary>
        public static string PrintPreviewDialog_SettingsChanged2 {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_SettingsChanged2", resourceCulture);
            }
        }
        
        public static string PrintPreviewDialog_SettingsChanged3 {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_SettingsChanged3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to .....
        /// </summary>
        public static string ThreeDots {
            get {
                return ResourceManager.GetString("ThreeDots", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gerber Board Profile.
        /// </summary>
        public static string TreeListDataHelper_PopulateBoardProfile_Gerber_Board_Profile {
            get {
                return ResourceManager.GetString("TreeListDataHelper_PopulateBoardProfile_Gerber_Board_Profile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        public static string TreeListDataHelper_PopulateTreeViewControlCategoryData_Error {
            get {
                return ResourceManager.GetString("TreeListDataHelper_PopulateTreeViewControlCategoryData_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Layer name &quot;{0}&quot; is not unique.
        /// </summary>
        public static string TreeListDataHelper_PopulateTreeViewControlCategoryData_Layer_name__0__is_not_unique {
            get {
                return ResourceManager.GetString("TreeListDataHelper_PopulateTreeViewControlCategoryData_Layer_name__0__is_not_unique", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Back drilling.
        /// </summary>
        public static string TreeListDataHelper_subCategories_Back_drilling {
            get {
                return ResourceManager.GetString("TreeListDataHelper_subCategories_Back_drilling", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Micro Via drills.
        /// </summary>
        public static string TreeListDataHelper_subCategories_Micro_Via_drills {
            get {
                return ResourceManager.GetString("TreeListDataHelper_subCategories_Micro_Via_drills", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Non-plated through-hole drills.
        /// </summary>
        public static string TreeListDataHelper_subCategories_Non_plated_through_hole_drills {
            get {
                return ResourceManager.GetString("TreeListDataHelper_subCategories_Non_plated_through_hole_drills", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Plated blind and burried vias.
        /// </summary>
        public static string TreeListDataHelper_subCategories_Plated_blind_and_burried_vias {
            get {
                return ResourceManager.GetString("TreeListDataHelper_subCategories_Plated_blind_and_burried_vias", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Plated through-hole drills.
        /// </summary>
        public static string TreeListDataHelper_subCategories_Plated_through_hole_drills {
            get {
                return ResourceManager.GetString("TreeListDataHelper_subCategories_Plated_through_hole_drills", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Imperial.
        /// </summary>
        public static string Units_Imperial {
            get {
                return ResourceManager.GetString("Units_Imperial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Metric.
        /// </summary>
        public static string Units_Metric {
            get {
                return ResourceManager.GetString("Units_Metric", resourceCulture);
            }
        }
    }
}
