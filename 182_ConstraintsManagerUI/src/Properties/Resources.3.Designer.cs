namespace ConstraintsManager.UI.Properties {
    public partial class Resources {

        public static string ViewModel_Classes_All {
            get {
                return ResourceManager.GetString("ViewModel_Classes_All", resourceCulture);
            }
        }
        
        public static string ViewModel_Classes_ExistingClass {
            get {
                return ResourceManager.GetString("ViewModel_Classes_ExistingClass", resourceCulture);
            }
        }
        
        public static string ViewModel_Classes_NewClass {
            get {
                return ResourceManager.GetString("ViewModel_Classes_NewClass", resourceCulture);
            }
        }
        
        public static string ViewModel_classes_RemoveSelectedFromClass {
            get {
                return ResourceManager.GetString("ViewModel_classes_RemoveSelectedFromClass", resourceCulture);
            }
        }
        
        public static string ViewModel_Classes_SelectClass {
            get {
                return ResourceManager.GetString("ViewModel_Classes_SelectClass", resourceCulture);
            }
        }
        
        public static string ViewModel_ClassExplorer {
            get {
                return ResourceManager.GetString("ViewModel_ClassExplorer", resourceCulture);
            }
        }
        
        public static string ViewModel_Clearance_ClearAllFilters {
            get {
                return ResourceManager.GetString("ViewModel_Clearance_ClearAllFilters", resourceCulture);
            }
        }
        
        public static string ViewModel_Clearance_DeleteFilterConfirmation {
            get {
                return ResourceManager.GetString("ViewModel_Clearance_DeleteFilterConfirmation", resourceCulture);
            }
        }
        
        public static string ViewModel_Clearance_EditFilter {
            get {
                return ResourceManager.GetString("ViewModel_Clearance_EditFilter", resourceCulture);
            }
        }
        
        public static string ViewModel_Clearance_EmptyItem {
            get {
                return ResourceManager.GetString("ViewModel_Clearance_EmptyItem", resourceCulture);
            }
        }
        
        public static string ViewModel_Clearance_Filter_NoScopes {
            get {
                return ResourceManager.GetString("ViewModel_Clearance_Filter_NoScopes", resourceCulture);
            }
        }
        
        public static string ViewModel_Clearance_Filter_ResetSelectedClasses {
            get {
                return ResourceManager.GetString("ViewModel_Clearance_Filter_ResetSelectedClasses", resourceCulture);
            }
        }
        
        public static string ViewModel_Clearance_Filter_SelectNetClasses {
            get {
                return ResourceManager.GetString("ViewModel_Clearance_Filter_SelectNetClasses", resourceCulture);
            }
        }
        
        public static string ViewModel_Clearance_FilterEditor {
            get {
                return ResourceManager.GetString("ViewModel_Clearance_FilterEditor", resourceCulture);
            }
        }
        
        public static string ViewModel_Clearance_FilterName {
            get {
                return ResourceManager.GetString("ViewModel_Clearance_FilterName", resourceCulture);
            }
        }
        
        public static string ViewModel_Clearance_Filters {
            get {
                return ResourceManager.GetString("ViewModel_Clearance_Filters", resourceCulture);
            }
        }
        
        public static string ViewModel_Clearance_LeaveFeedback {
            get {
                return ResourceManager.GetString("ViewModel_Clearance_LeaveFeedback", resourceCulture);
            }
        }
        
        public static string ViewModel_Clearance_NewFilter {
            get {
                return ResourceManager.GetString("ViewModel_Clearance_NewFilter", resourceCulture);
            }
        }
        
        public static string ViewModel_Clearance_NoFilters {
            get {
                return ResourceManager.GetString("ViewModel_Clearance_NoFilters", resourceCulture);
            }
        }
        
        public static string ViewModel_Clearance_ResetToDefault {
            get {
                return ResourceManager.GetString("ViewModel_Clearance_ResetToDefault", resourceCulture);
            }
        }
        
        public static string ViewModel_ClearanceCheckingMode_ExposedCooper {
            get {
                return ResourceManager.GetString("ViewModel_ClearanceCheckingMode_ExposedCooper", resourceCulture);
            }
        }
        
        public static string ViewModel_ClearanceCheckingMode_SolderMaskOpenings {
            get {
                return ResourceManager.GetString("ViewModel_ClearanceCheckingMode_SolderMaskOpenings", resourceCulture);
            }
        }
        
        public static string ViewModel_Clearances_AddSubScope {
            get {
                return ResourceManager.GetString("ViewModel_Clearances_AddSubScope", resourceCulture);
            }
        }
        
        public static string ViewModel_Clearances_DiffPairClass {
            get {
                return ResourceManager.GetString("ViewModel_Clearances_DiffPairClass", resourceCulture);
            }
        }
        
        public static string ViewModel_Clearances_InheritedDescription {
            get {
                return ResourceManager.GetString("ViewModel_Clearances_InheritedDescription", resourceCulture);
            }
        }
        
        public static string ViewModel_Clearances_InheritedFromConstraintSetDescription {
            get {
                return ResourceManager.GetString("ViewModel_Clearances_InheritedFromConstraintSetDescription", resourceCulture);
            }
        }
        
        public static string ViewModel_Clearances_Net {
            get {
                return ResourceManager.GetString("ViewModel_Clearances_Net", resourceCulture);
            }
        }
        
        public static string ViewModel_Clearances_NetClass {
            get {
                return ResourceManager.GetString("ViewModel_Clearances_NetClass", resourceCulture);
            }
        }
        
        public static string ViewModel_Clearances_Predefined {
            get {
                return ResourceManager.GetString("ViewModel_Clearances_Predefined", resourceCulture);
            }
        }
        
        public static string ViewModel_Clearances_RemoveRule {
            get {
                return ResourceManager.GetString("ViewModel_Clearances_RemoveRule", resourceCulture);
            }
        }
        
        public static string ViewModel_Clearances_RemoveScope {
            get {
                return ResourceManager.GetString("ViewModel_Clearances_RemoveScope", resourceCulture);
            }
        }
        
        public static string ViewModel_Clearances_Specific {
            get {
                return ResourceManager.GetString("ViewModel_Clearances_Specific", resourceCulture);
            }
        }
        
        public static string ViewModel_Clearances_Table_Arc {
            get {
                return ResourceManager.GetString("ViewModel_Clearances_Table_Arc", resourceCulture);
            }
        }
        
        public static string ViewModel_Clearances_Table_Copper {
            get {
                return ResourceManager.GetString("ViewModel_Clearances_Table_Copper", resourceCulture);
            }
        }
        
        public static string ViewModel_Clearances_Table_Fill {
            get {
                return ResourceManager.GetString("ViewModel_Clearances_Table_Fill", resourceCulture);
            }
        }
        
        public static string ViewModel_Clearances_Table_Poly {
            get {
                return ResourceManager.GetString("ViewModel_Clearances_Table_Poly", resourceCulture);
            }
        }
        
        public static string ViewModel_Clearances_Table_Region {
            get {
                return ResourceManager.GetString("ViewModel_Clearances_Table_Region", resourceCulture);
            }
        }
        
        public static string ViewModel_Clearances_Table_SMDPad {
            get {
                return ResourceManager.GetString("ViewModel_Clearances_Table_SMDPad", resourceCulture);
            }
        }
        
        public static string ViewModel_Clearances_Table_Text {
            get {
                return ResourceManager.GetString("ViewModel_Clearances_Table_Text", resourceCulture);
            }
        }
        
        public static string ViewModel_Clearances_Table_THPad {
            get {
                return ResourceManager.GetString("ViewModel_Clearances_Table_THPad", resourceCulture);
            }
        }
        
        public static string ViewModel_Clearances_Table_Track {
            get {
                return ResourceManager.GetString("ViewModel_Clearances_Table_Track", resourceCulture);
            }
        }
        
        public static string ViewModel_Clearances_Table_Via {
            get {
                return ResourceManager.GetString("ViewModel_Clearances_Table_Via", resourceCulture);
            }
        }
        
        public static string ViewModel_Clearances_Title {
            get {
                return ResourceManager.GetString("ViewModel_Clearances_Title", resourceCulture);
            }
        }
        
        public static string ViewModel_CollapseAll {
            get {
                return ResourceManager.GetString("ViewModel_CollapseAll", resourceCulture);
            }
        }
        
        public static string ViewModel_CombinedSelection {
            get {
                return ResourceManager.GetString("ViewModel_CombinedSelection", resourceCulture);
            }
        }
        
        public static string ViewModel_ComponentOrientationKind_0Degrees {
            get {
                return ResourceManager.GetString("ViewModel_ComponentOrientationKind_0Degrees", resourceCulture);
            }
        }
        
        public static string ViewModel_ComponentOrientationKind_180Degrees {
            get {
                return ResourceManager.GetString("ViewModel_ComponentOrientationKind_180Degrees", resourceCulture);
            }
        }
        
        public static string ViewModel_ComponentOrientationKind_270Degrees {
            get {
                return ResourceManager.GetString("ViewModel_ComponentOrientationKind_270Degrees", resourceCulture);
            }
        }
        
        public static string ViewModel_ComponentOrientationKind_90Degrees {
            get {
                return ResourceManager.GetString("ViewModel_ComponentOrientationKind_90Degrees", resourceCulture);
            }
        }
        
        public static string ViewModel_ComponentOrientationKind_AllOrientations {
            get {
                return ResourceManager.GetString("ViewModel_ComponentOrientationKind_AllOrientations", resourceCulture);
            }
        }
        
        public static string ViewModel_ConfinementStyle_Inside {
            get {
                return ResourceManager.GetString("ViewModel_ConfinementStyle_Inside", resourceCulture);
            }
        }
        
        public static string ViewModel_ConfinementStyle_Outside {
            get {
                return ResourceManager.GetString("ViewModel_ConfinementStyle_Outside", resourceCulture);
            }
        }
        
        public static string ViewModel_ConstraintPinPair_SourceTerminationPrefix {
            get {
                return ResourceManager.GetString("ViewModel_ConstraintPinPair_SourceTerminationPrefix", resourceCulture);
            }
        }
        
        public static string ViewModel_ConstraintPinPair_TerminationTerminationPrefix {
            get {
                return ResourceManager.GetString("ViewModel_ConstraintPinPair_TerminationTerminationPrefix", resourceCulture);
            }
        }
        
        public static string ViewModel_ConstraintSet_Clearance_Creation_Tooltip {
            get {
                return ResourceManager.GetString("ViewModel_ConstraintSet_Clearance_Creation_Tooltip", resourceCulture);
            }
        }
        
        public static string ViewModel_ConstraintSet_Creation_Tooltip {
            get {
                return ResourceManager.GetString("ViewModel_ConstraintSet_Creation_Tooltip", resourceCulture);
            }
        }
        
        public static string ViewModel_ConstraintSet_Empty {
            get {
                return ResourceManager.GetString("ViewModel_ConstraintSet_Empty", resourceCulture);
            }
        }
        
        public static string ViewModel_ConstraintSet_Intersections_Description {
            get {
                return ResourceManager.GetString("ViewModel_ConstraintSet_Intersections_Description", resourceCulture);
            }
        }
        
        public static string ViewModel_ConstraintSet_Intersections_Title {
            get {
                return ResourceManager.GetString("ViewModel_ConstraintSet_Intersections_Title", resourceCulture);
            }
        }
        
        public static string ViewModel_ConstraintSetCreation_Title {
            get {
                return ResourceManager.GetString("ViewModel_ConstraintSetCreation_Title", resourceCulture);
            }
        }
        
        public static string ViewModel_CopyPaste {
            get {
                return ResourceManager.GetString("ViewModel_CopyPaste", resourceCulture);
            }
        }
        
        public static string ViewModel_CopyPaste_CopyRuleValue {
            get {
                return ResourceManager.GetString("ViewModel_CopyPaste_CopyRuleValue", resourceCulture);
            }
        }
        
        public static string ViewModel_CopyPaste_PasteRuleValue {
            get {
                return ResourceManager.GetString("ViewModel_CopyPaste_PasteRuleValue", resourceCulture);
            }
        }
        
        public static string ViewModel_Create {
            get {
                return ResourceManager.GetString("ViewModel_Create", resourceCulture);
            }
        }
        
        public static string ViewModel_CreateXNetsFromSelectedNets {
            get {
                return ResourceManager.GetString("ViewModel_CreateXNetsFromSelectedNets", resourceCulture);
            }
        }
        
        public static string ViewModel_CrossProbe {
            get {
                return ResourceManager.GetString("ViewModel_CrossProbe", resourceCulture);
            }
        }
        
        public static string ViewModel_DeleteMissingItem {
            get {
                return ResourceManager.GetString("ViewModel_DeleteMissingItem", resourceCulture);
            }
        }
        
        public static string ViewModel_DiffPairClass_Intersection {
            get {
                return ResourceManager.GetString("ViewModel_DiffPairClass_Intersection", resourceCulture);
            }
        }
        
        public static string ViewModel_DiffPairClasses_Title {
            get {
                return ResourceManager.GetString("ViewModel_DiffPairClasses_Title", resourceCulture);
            }
        }
        
        public static string ViewModel_DiffPairCreation_Create {
            get {
                return ResourceManager.GetString("ViewModel_DiffPairCreation_Create", resourceCulture);
            }
        }
        
        public static string ViewModel_DiffPairCreation_CreateInClass {
            get {
                return ResourceManager.GetString("ViewModel_DiffPairCreation_CreateInClass", resourceCulture);
            }
        }
        
        public static string ViewModel_DiffPairCreation_Description1 {
            get {
                return ResourceManager.GetString("ViewModel_DiffPairCreation_Description1", resourceCulture);
            }
        }
        
        public static string ViewModel_DiffPairCreation_Description2 {
            get {
                return ResourceManager.GetString("ViewModel_DiffPairCreation_Description2", resourceCulture);
            }
        }
        
        public static string ViewModel_DiffPairCreation_Description3 {
            get {
                return ResourceManager.GetString("ViewModel_DiffPairCreation_Description3", resourceCulture);
            }
        }
        
        public static string ViewModel_DiffPairCreation_Description4 {
            get {
                return ResourceManager.GetString("ViewModel_DiffPairCreation_Description4", resourceCulture);
            }
        }
        
        public static string ViewModel_DiffPairCreation_DiffPairName {
            get {
                return ResourceManager.GetString("ViewModel_DiffPairCreation_DiffPairName", resourceCulture);
            }
        }
        
        public static string ViewModel_DiffPairCreation_NegativeNet {
            get {
                return ResourceManager.GetString("ViewModel_DiffPairCreation_NegativeNet", resourceCulture);
            }
        }
        
        public static string ViewModel_DiffPairCreation_PositiveNet {
            get {
                return ResourceManager.GetString("ViewModel_DiffPairCreation_PositiveNet", resourceCulture);
            }
        }
        
        public static string ViewModel_DiffPairCreation_Title {
            get {
                return ResourceManager.GetString("ViewModel_DiffPairCreation_Title", resourceCulture);
            }
        }
        
        public static string ViewModel_Domain_AddRule {
            get {
                return ResourceManager.GetString("ViewModel_Domain_AddRule", resourceCulture);
            }
        }
        
        public static string ViewModel_EditClass {
            get {
                return ResourceManager.GetString("ViewModel_EditClass", resourceCulture);
            }
        }
        
        public static string ViewModel_EditConstraintSet {
            get {
                return ResourceManager.GetString("ViewModel_EditConstraintSet", resourceCulture);
            }
        }
        
        public static string ViewModel_EditConstraintSet_Title {
            get {
                return ResourceManager.GetString("ViewModel_EditConstraintSet_Title", resourceCulture);
            }
        }
        
        public static string ViewModel_EditGroup {
            get {
                return ResourceManager.GetString("ViewModel_EditGroup", resourceCulture);
            }
        }
        
        public static string ViewModel_EditNetClass_ClassAlreadyExist {
            get {
                return ResourceManager.GetString("ViewModel_EditNetClass_ClassAlreadyExist", resourceCulture);
            }
        }
        
        public static string ViewModel_EditNetClass_EmptyClassName {
            get {
                return ResourceManager.GetString("ViewModel_EditNetClass_EmptyClassName", resourceCulture);
            }
        }
        
        public static string ViewModel_EditNetClass_Member {
            get {
                return ResourceManager.GetString("ViewModel_EditNetClass_Member", resourceCulture);
            }
        }
        
        public static string ViewModel_EditNetClass_Name {
            get {
                return ResourceManager.GetString("ViewModel_EditNetClass_Name", resourceCulture);
            }
        }
        
        public static string ViewModel_EditNetClass_NonMember {
            get {
                return ResourceManager.GetString("ViewModel_EditNetClass_NonMember", resourceCulture);
            }
        }
        
        public static string ViewModel_EditNetClass_SystemClassWarning {
            get {
                return ResourceManager.GetString("ViewModel_EditNetClass_SystemClassWarning", resourceCulture);
            }
        }
        
        public static string ViewModel_EditNetClass_Title {
            get {
                return ResourceManager.GetString("ViewModel_EditNetClass_Title", resourceCulture);
            }
        }
        
        public static string ViewModel_Electrical_DiffPairs_Title {
            get {
                return ResourceManager.GetString("ViewModel_Electrical_DiffPairs_Title", resourceCulture);
            }
        }
        
        public static string ViewModel_Electrical_Nets_Title {
            get {
                return ResourceManager.GetString("ViewModel_Electrical_Nets_Title", resourceCulture);
            }
        }
        
        public static string ViewModel_Electrical_PinPair_Tolerance_EmptyValue {
            get {
                return ResourceManager.GetString("ViewModel_Electrical_PinPair_Tolerance_EmptyValue", resourceCulture);
            }
        }
        
        public static string ViewModel_Electrical_Title {
            get {
                return ResourceManager.GetString("ViewModel_Electrical_Title", resourceCulture);
            }
        }
        
        public static string ViewModel_Electrical_xSignals_ActualValue {
            get {
                return ResourceManager.GetString("ViewModel_Electrical_xSignals_ActualValue", resourceCulture);
            }
        }
        
        public static string ViewModel_Electrical_xSignals_Margin {
            get {
                return ResourceManager.GetString("ViewModel_Electrical_xSignals_Margin", resourceCulture);
            }
        }
        
        public static string ViewModel_Electrical_xSignals_MatchingTarget {
            get {
                return ResourceManager.GetString("ViewModel_Electrical_xSignals_MatchingTarget", resourceCulture);
            }
        }
        
        public static string ViewModel_Electrical_xSignals_Title {
            get {
                return ResourceManager.GetString("ViewModel_Electrical_xSignals_Title", resourceCulture);
            }
        }
        
        public static string ViewModel_Electrical_xSignals_Tolerance {
            get {
                return ResourceManager.GetString("ViewModel_Electrical_xSignals_Tolerance", resourceCulture);
            }
        }
        
        public static string ViewModel_EmptyClassSelection {
            get {
                return ResourceManager.GetString("ViewModel_EmptyClassSelection", resourceCulture);
            }
        }
        
        public static string ViewModel_EmptyRule_Message {
            get {
                return ResourceManager.GetString("ViewModel_EmptyRule_Message", resourceCulture);
            }
        }
        
        public static string ViewModel_EmptySelection_Message {
            get {
                return ResourceManager.GetString("ViewModel_EmptySelection_Message", resourceCulture);
            }
        }
        
        public static string ViewModel_EmptySelection_Title {
            get {
                return ResourceManager.GetString("ViewModel_EmptySelection_Title", resourceCulture);
            }
        }
        
        public static string ViewModel_Execute {
            get {
                return ResourceManager.GetString("ViewModel_Execute", resourceCulture);
            }
        }
        
        public static string ViewModel_ExpandAll {
            get {
                return ResourceManager.GetString("ViewModel_ExpandAll", resourceCulture);
            }
        }
        
        public static string ViewModel_Export {
            get {
                return ResourceManager.GetString("ViewModel_Export", resourceCulture);
            }
        }
        
        public static string ViewModel_ExportConstraints {
            get {
                return ResourceManager.GetString("ViewModel_ExportConstraints", resourceCulture);
            }
        }
        
        public static string ViewModel_ExportConstraintSets {
            get {
                return ResourceManager.GetString("ViewModel_ExportConstraintSets", resourceCulture);
            }
        }
        
        public static string ViewModel_ExportCustomExpressionsError {
            get {
                return ResourceManager.GetString("ViewModel_ExportCustomExpressionsError", resourceCulture);
            }
        }
        
        public static string ViewModel_FanoutDirectionStyle_Alternating {
            get {
                return ResourceManager.GetString("ViewModel_FanoutDirectionStyle_Alternating", resourceCulture);
            }
        }
        
        public static string ViewModel_FanoutDirectionStyle_InOnly {
            get {
                return ResourceManager.GetString("ViewModel_FanoutDirectionStyle_InOnly", resourceCulture);
            }
        }
        
        public static string ViewModel_FanoutDirectionStyle_InThenOut {
            get {
                return ResourceManager.GetString("ViewModel_FanoutDirectionStyle_InThenOut", resourceCulture);
            }
        }
        
        public static string ViewModel_FanoutDirectionStyle_None {
            get {
                return ResourceManager.GetString("ViewModel_FanoutDirectionStyle_None", resourceCulture);
            }
        }
        
        public static string ViewModel_FanoutDirectionStyle_OutOnly {
            get {
                return ResourceManager.GetString("ViewModel_FanoutDirectionStyle_OutOnly", resourceCulture);
            }
        }
        
        public static string ViewModel_FanoutDirectionStyle_OutThenIn {
            get {
                return ResourceManager.GetString("ViewModel_FanoutDirectionStyle_OutThenIn", resourceCulture);
            }
        }
        
        public static string ViewModel_FanoutStyle_Auto {
            get {
                return ResourceManager.GetString("ViewModel_FanoutStyle_Auto", resourceCulture);
            }
        }
        
        public static string ViewModel_FanoutStyle_BGA {
            get {
                return ResourceManager.GetString("ViewModel_FanoutStyle_BGA", resourceCulture);
            }
        }
        
        public static string ViewModel_FanoutStyle_Rows {
            get {
                return ResourceManager.GetString("ViewModel_FanoutStyle_Rows", resourceCulture);
            }
        }
        
        public static string ViewModel_FanoutStyle_Staggered {
            get {
                return ResourceManager.GetString("ViewModel_FanoutStyle_Staggered", resourceCulture);
            }
        }
        
        public static string ViewModel_FanoutStyle_UnderPads {
            get {
                return ResourceManager.GetString("ViewModel_FanoutStyle_UnderPads", resourceCulture);
            }
        }
        
        public static string ViewModel_Gap {
            get {
                return ResourceManager.GetString("ViewModel_Gap", resourceCulture);
            }
        }
        
        public static string ViewModel_Groups_AddSelectedToNetGroup {
            get {
                return ResourceManager.GetString("ViewModel_Groups_AddSelectedToNetGroup", resourceCulture);
            }
        }
        
        public static string ViewModel_Groups_CreateNewNetGroup {
            get {
                return ResourceManager.GetString("ViewModel_Groups_CreateNewNetGroup", resourceCulture);
            }
        }
        
        public static string ViewModel_Groups_EditNetGroup {
            get {
                return ResourceManager.GetString("ViewModel_Groups_EditNetGroup", resourceCulture);
            }
        }
        
        public static string ViewModel_Groups_GroupAlreadyExist {
            get {
                return ResourceManager.GetString("ViewModel_Groups_GroupAlreadyExist", resourceCulture);
            }
        }
        
        public static string ViewModel_Groups_Header {
            get {
                return ResourceManager.GetString("ViewModel_Groups_Header", resourceCulture);
            }
        }
        
        public static string ViewModel_Groups_RemoveNetGroup {
            get {
                return ResourceManager.GetString("ViewModel_Groups_RemoveNetGroup", resourceCulture);
            }
        }
        
        public static string ViewModel_Groups_RemoveSelectedFromNetGroup {
            get {
                return ResourceManager.GetString("ViewModel_Groups_RemoveSelectedFromNetGroup", resourceCulture);
            }
        }
        
        public static string ViewModel_HoleSizeMeasurementMethod_Absolute {
            get {
                return ResourceManager.GetString("ViewModel_HoleSizeMeasurementMethod_Absolute", resourceCulture);
            }
        }
        
        public static string ViewModel_HoleSizeMeasurementMethod_Percent {
            get {
                return ResourceManager.GetString("ViewModel_HoleSizeMeasurementMethod_Percent", resourceCulture);
            }
        }
        
        public static string ViewModel_Impedance {
            get {
                return ResourceManager.GetString("ViewModel_Impedance", resourceCulture);
            }
        }
        
        public static string ViewModel_Import {
            get {
                return ResourceManager.GetString("ViewModel_Import", resourceCulture);
            }
        }
        
        public static string ViewModel_ImportConstraints {
            get {
                return ResourceManager.GetString("ViewModel_ImportConstraints", resourceCulture);
            }
        }
        
        public static string ViewModel_ImportConstraintSets {
            get {
                return ResourceManager.GetString("ViewModel_ImportConstraintSets", resourceCulture);
            }
        }
        
        public static string ViewModel_ImportCustomExpressionsError {
            get {
                return ResourceManager.GetString("ViewModel_ImportCustomExpressionsError", resourceCulture);
            }
        }
        
        public static string ViewModel_ImportExport_Constraints {
            get {
                return ResourceManager.GetString("ViewModel_ImportExport_Constraints", resourceCulture);
            }
        }
        
        public static string ViewModel_ImportExport_ConstraintSets {
            get {
                return ResourceManager.GetString("ViewModel_ImportExport_ConstraintSets", resourceCulture);
            }
        }
        
        public static string ViewModel_ImportExport_DialogTitle_Export {
            get {
                return ResourceManager.GetString("ViewModel_ImportExport_DialogTitle_Export", resourceCulture);
            }
        }
        
        public static string ViewModel_ImportExport_DialogTitle_Import {
            get {
                return ResourceManager.GetString("ViewModel_ImportExport_DialogTitle_Import", resourceCulture);
            }
        }
        
        public static string ViewModel_ImportExport_Export {
            get {
                return ResourceManager.GetString("ViewModel_ImportExport_Export", resourceCulture);
            }
        }
        
        public static string ViewModel_ImportExport_ExportConfirm {
            get {
                return ResourceManager.GetString("ViewModel_ImportExport_ExportConfirm", resourceCulture);
            }
        }
        
        public static string ViewModel_ImportExport_Header_Name {
            get {
                return ResourceManager.GetString("ViewModel_ImportExport_Header_Name", resourceCulture);
            }
        }
        
        public static string ViewModel_ImportExport_Header_SourceType {
            get {
                return ResourceManager.GetString("ViewModel_ImportExport_Header_SourceType", resourceCulture);
            }
        }
        
        public static string ViewModel_ImportExport_Header_Type {
            get {
                return ResourceManager.GetString("ViewModel_ImportExport_Header_Type", resourceCulture);
            }
        }
        
        public static string ViewModel_ImportExport_Import {
            get {
                return ResourceManager.GetString("ViewModel_ImportExport_Import", resourceCulture);
            }
        }
        
        public static string ViewModel_ImportExport_ImportConfirm {
            get {
                return ResourceManager.GetString("ViewModel_ImportExport_ImportConfirm", resourceCulture);
            }
        }
        
        public static string ViewModel_ImportExport_MissingItemToolTipText {
            get {
                return ResourceManager.GetString("ViewModel_ImportExport_MissingItemToolTipText", resourceCulture);
            }
        }
        
        public static string ViewModel_ImportExport_Toggle_Advanced {
            get {
                return ResourceManager.GetString("ViewModel_ImportExport_Toggle_Advanced", resourceCulture);
            }
        }
        
        public static string ViewModel_ImportExport_Toggle_All {
            get {
                return ResourceManager.GetString("ViewModel_ImportExport_Toggle_All", resourceCulture);
            }
        }
        
        public static string ViewModel_ImportExport_Toggle_Clearances {
            get {
                return ResourceManager.GetString("ViewModel_ImportExport_Toggle_Clearances", resourceCulture);
            }
        }
        
        public static string ViewModel_ImportExport_Toggle_ElectricalDiffPairs {
            get {
                return ResourceManager.GetString("ViewModel_ImportExport_Toggle_ElectricalDiffPairs", resourceCulture);
            }
        }
        
        public static string ViewModel_ImportExport_Toggle_ElectricalNets {
            get {
                return ResourceManager.GetString("ViewModel_ImportExport_Toggle_ElectricalNets", resourceCulture);
            }
        }
        
        public static string ViewModel_ImportExport_Toggle_Physical {
            get {
                return ResourceManager.GetString("ViewModel_ImportExport_Toggle_Physical", resourceCulture);
            }
        }
        
        public static string ViewModel_IRoutingVias_Templates_Default {
            get {
                return ResourceManager.GetString("ViewModel_IRoutingVias_Templates_Default", resourceCulture);
            }
        }
        
        public static string ViewModel_Layer {
            get {
                return ResourceManager.GetString("ViewModel_Layer", resourceCulture);
            }
        }
        
        public static string ViewModel_LayerCheckingType_Adjacent {
            get {
                return ResourceManager.GetString("ViewModel_LayerCheckingType_Adjacent", resourceCulture);
            }
        }
        
        public static string ViewModel_LayerCheckingType_Same {
            get {
                return ResourceManager.GetString("ViewModel_LayerCheckingType_Same", resourceCulture);
            }
        }
        
        public static string ViewModel_Layers {
            get {
                return ResourceManager.GetString("ViewModel_Layers", resourceCulture);
            }
        }
        
        public static string ViewModel_MaskMeasurementMethod_Absolute {
            get {
                return ResourceManager.GetString("ViewModel_MaskMeasurementMethod_Absolute", resourceCulture);
            }
        }
        
        public static string ViewModel_MaskMeasurementMethod_Percent {
            get {
                return ResourceManager.GetString("ViewModel_MaskMeasurementMethod_Percent", resourceCulture);
            }
        }
        
        public static string ViewModel_MatchingTarget_Default {
            get {
                return ResourceManager.GetString("ViewModel_MatchingTarget_Default", resourceCulture);
            }
        }
        
        public static string ViewModel_MaxStubLength {
            get {
                return ResourceManager.GetString("ViewModel_MaxStubLength", resourceCulture);
            }
        }
        
        public static string ViewModel_MaxTotalLength {
            get {
                return ResourceManager.GetString("ViewModel_MaxTotalLength", resourceCulture);
            }
        }
        
        public static string ViewModel_MaxViaCount {
            get {
                return ResourceManager.GetString("ViewModel_MaxViaCount", resourceCulture);
            }
        }
        
        public static string ViewModel_MaxViaStubLength {
            get {
                return ResourceManager.GetString("ViewModel_MaxViaStubLength", resourceCulture);
            }
        }
        
        public static string ViewModel_MinMaxTotalLength {
            get {
                return ResourceManager.GetString("ViewModel_MinMaxTotalLength", resourceCulture);
            }
        }
        
        public static string ViewModel_MinTotalLength {
            get {
                return ResourceManager.GetString("ViewModel_MinTotalLength", resourceCulture);
            }
        }
        
        public static string ViewModel_MMUnits {
            get {
                return ResourceManager.GetString("ViewModel_MMUnits", resourceCulture);
            }
        }
        
        public static string ViewModel_NetClass_Intersection {
            get {
                return ResourceManager.GetString("ViewModel_NetClass_Intersection", resourceCulture);
            }
        }
        
        public static string ViewModel_NetClasses_Title {
            get {
                return ResourceManager.GetString("ViewModel_NetClasses_Title", resourceCulture);
            }
        }
        
        public static string ViewModel_ObjectClearanceType_Arc {
            get {
                return ResourceManager.GetString("ViewModel_ObjectClearanceType_Arc", resourceCulture);
            }
        }
        
        public static string ViewModel_ObjectClearanceType_CavityEdge {
            get {
                return ResourceManager.GetString("ViewModel_ObjectClearanceType_CavityEdge", resourceCulture);
            }
        }
        
        public static string ViewModel_ObjectClearanceType_Copper {
            get {
                return ResourceManager.GetString("ViewModel_ObjectClearanceType_Copper", resourceCulture);
            }
        }
        
        public static string ViewModel_ObjectClearanceType_CutoutEdge {
            get {
                return ResourceManager.GetString("ViewModel_ObjectClearanceType_CutoutEdge", resourceCulture);
            }
        }
        
        public static string ViewModel_ObjectClearanceType_Fill {
            get {
                return ResourceManager.GetString("ViewModel_ObjectClearanceType_Fill", resourceCulture);
            }
        }
        
        public static string ViewModel_ObjectClearanceType_Hole {
            get {
                return ResourceManager.GetString("ViewModel_ObjectClearanceType_Hole", resourceCulture);
            }
        }
        
        public static string ViewModel_ObjectClearanceType_OutlineEdge {
            get {
                return ResourceManager.GetString("ViewModel_ObjectClearanceType_OutlineEdge", resourceCulture);
            }
        }
    }
}
