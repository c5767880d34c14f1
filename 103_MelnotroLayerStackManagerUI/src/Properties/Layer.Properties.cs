namespace Melnotro.LayerStackManager.UI.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        /// <summary>
        /// Created lazily on first access; two threads racing here may each build a manager, which
        /// only costs a duplicate, since both read the same resources.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        /// <summary>
        /// Null means lookups use the current UI culture of the calling thread.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    // The base name must match the embedded resource name, namespace plus file
                    // name; renaming either without the other makes every lookup fail at run time.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Melnotro.LayerStackManager.UI.Properties.Resources", typeof(Resources).Assembly);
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
        ///   Looks up a localized string similar to Specifies a raw data for new layer inserted after selected.
        /// </summary>
        public static string Choice_InsertRawAfter_Description {
            get {
                // Each property reads the resource again on every call, so a change to Culture
                // shows up on the next read; a missing key gives null rather than throwing.
                return ResourceManager.GetString("Choice_InsertRawAfter_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Specifies a raw data for new layer inserted before selected.
        /// </summary>
        public static string Choice_InsertRawBefore_Description {
            get {
                return ResourceManager.GetString("Choice_InsertRawBefore_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Specifies a raw data for new layer inserted into substack after selected.
        /// </summary>
        public static string Choice_InsertRawInto_Description {
            get {
                return ResourceManager.GetString("Choice_InsertRawInto_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Specifies a raw data for new layer inserted.
        /// </summary>
        public static string Choice_InsertRawSelected_Description {
            get {
                return ResourceManager.GetString("Choice_InsertRawSelected_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Raw data for new layer insertion.
        /// </summary>
        public static string Choice_InsertRawSelected_DisplayName {
            get {
                return ResourceManager.GetString("Choice_InsertRawSelected_DisplayName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Layer name.
        /// </summary>
        public static string Choice_InsertRawSelected_LayerName {
            get {
                return ResourceManager.GetString("Choice_InsertRawSelected_LayerName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Layer ref name.
        /// </summary>
        public static string Choice_InsertRawSelected_LayerRef {
            get {
                return ResourceManager.GetString("Choice_InsertRawSelected_LayerRef", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Layer thickness.
        /// </summary>
        public static string Choice_InsertRawSelected_LayerThickness {
            get {
                return ResourceManager.GetString("Choice_InsertRawSelected_LayerThickness", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Layer type.
        /// </summary>
        public static string Choice_InsertRawSelected_LayerType {
            get {
                return ResourceManager.GetString("Choice_InsertRawSelected_LayerType", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data row.
        /// </summary>
        public static string Choice_InsertRawSelected_TableName {
            get {
                return ResourceManager.GetString("Choice_InsertRawSelected_TableName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Layer Stack Manager was modified. Do you want to save your changes?.
        /// </summary>
        public static string Confirmation_SettingsApplyChangesOnDialogClosing {
            get {
                return ResourceManager.GetString("Confirmation_SettingsApplyChangesOnDialogClosing", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Can’t create file {0}.
        /// </summary>
        public static string LayerStackExcelExporter_Export_Can_t_create_file__ {
            get {
                return ResourceManager.GetString("LayerStackExcelExporter_Export_Can_t_create_file__", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        public static string LayerStackExcelExporter_Export_Error {
            get {
                return ResourceManager.GetString("LayerStackExcelExporter_Export_Error", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add Back Drill.
        /// </summary>
        public static string UIAction_AddBackDrill {
            get {
                return ResourceManager.GetString("UIAction_AddBackDrill", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add blank stack.
        /// </summary>
        public static string UIAction_AddBlank {
            get {
                return ResourceManager.GetString("UIAction_AddBlank", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add Board substack.
        /// </summary>
        public static string UIAction_AddBoardSubstack {
            get {
                return ResourceManager.GetString("UIAction_AddBoardSubstack", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add branch.
        /// </summary>
        public static string UIAction_AddBranch {
            get {
                return ResourceManager.GetString("UIAction_AddBranch", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add Impedance Profile.
        /// </summary>
        public static string UIAction_AddImpedanceProfile {
            get {
                return ResourceManager.GetString("UIAction_AddImpedanceProfile", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add Impedance Profile Short.
        /// </summary>
        public static string UIAction_AddImpedanceProfileShort {
            get {
                return ResourceManager.GetString("UIAction_AddImpedanceProfileShort", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add layer.
        /// </summary>
        public static string UIAction_AddLayer {
            get {
                return ResourceManager.GetString("UIAction_AddLayer", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add new layer?.
        /// </summary>
        public static string UIAction_AddLayerConfirm {
            get {
                return ResourceManager.GetString("UIAction_AddLayerConfirm", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add stack after current.
        /// </summary>
        public static string UIAction_AddLayerStackAfter {
            get {
                return ResourceManager.GetString("UIAction_AddLayerStackAfter", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add stack before current.
        /// </summary>
        public static string UIAction_AddLayerStackBefore {
            get {
                return ResourceManager.GetString("UIAction_AddLayerStackBefore", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add new layer stack?.
        /// </summary>
        public static string UIAction_AddLayerStackConfirm {
            get {
                return ResourceManager.GetString("UIAction_AddLayerStackConfirm", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add stack from...
        /// </summary>
        public static string UIAction_AddLayerStackFrom {
            get {
                return ResourceManager.GetString("UIAction_AddLayerStackFrom", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add stack in current position.
        /// </summary>
        public static string UIAction_AddLayerStackIn {
            get {
                return ResourceManager.GetString("UIAction_AddLayerStackIn", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add substack .
        /// </summary>
        public static string UIAction_AddSubstack {
            get {
                return ResourceManager.GetString("UIAction_AddSubstack", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add Via Type.
        /// </summary>
        public static string UIAction_AddViaType {
            get {
                return ResourceManager.GetString("UIAction_AddViaType", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Change branch properties.
        /// </summary>
        public static string UIAction_ChangeBranchProperties {
            get {
                return ResourceManager.GetString("UIAction_ChangeBranchProperties", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Change branch section properties.
        /// </summary>
        public static string UIAction_ChangeBranchSectionProperties {
            get {
                return ResourceManager.GetString("UIAction_ChangeBranchSectionProperties", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Change Impedance Profile Property.
        /// </summary>
        public static string UIAction_ChangeImpedanceProfileProperty {
            get {
                return ResourceManager.GetString("UIAction_ChangeImpedanceProfileProperty", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Change layer property.
        /// </summary>
        public static string UIAction_ChangeLayerProperty {
            get {
                return ResourceManager.GetString("UIAction_ChangeLayerProperty", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Change stack properties.
        /// </summary>
        public static string UIAction_ChangeStackProperties {
            get {
                return ResourceManager.GetString("UIAction_ChangeStackProperties", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Change stackup property.
        /// </summary>
        public static string UIAction_ChangeStackupProperty {
            get {
                return ResourceManager.GetString("UIAction_ChangeStackupProperty", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Change Transmission Line Property.
        /// </summary>
        public static string UIAction_ChangeTransmissionLineProperty {
            get {
                return ResourceManager.GetString("UIAction_ChangeTransmissionLineProperty", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Copy.
        /// </summary>
        public static string UIAction_Copy {
            get {
                return ResourceManager.GetString("UIAction_Copy", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Import to Simbeor.
        /// </summary>
        public static string UIAction_ExportToSimbeor {
            get {
                return ResourceManager.GetString("UIAction_ExportToSimbeor", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Insert above.
        /// </summary>
        public static string UIAction_InsertAbove {
            get {
                return ResourceManager.GetString("UIAction_InsertAbove", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Insert below.
        /// </summary>
        public static string UIAction_InsertBelow {
            get {
                return ResourceManager.GetString("UIAction_InsertBelow", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Source Design.
        /// </summary>
        public static string UIAction_LayerStackSourceDesign {
            get {
                return ResourceManager.GetString("UIAction_LayerStackSourceDesign", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Source Default Template.
        /// </summary>
        public static string UIAction_LayerStackSourceTemplate {
            get {
                return ResourceManager.GetString("UIAction_LayerStackSourceTemplate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Source Workspace.
        /// </summary>
        public static string UIAction_LayerStackSourceWorkspace {
            get {
                return ResourceManager.GetString("UIAction_LayerStackSourceWorkspace", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to You have unsaved changes. Do you want to overwrite your changes with data from the stackup template?.
        /// </summary>
        public static string UIAction_LoadPresetOverModifiedMessage {
            get {
                return ResourceManager.GetString("UIAction_LoadPresetOverModifiedMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Load template.
        /// </summary>
        public static string UIAction_LoadPresetOverModifiedTitle {
            get {
                return ResourceManager.GetString("UIAction_LoadPresetOverModifiedTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Load stackup template.
        /// </summary>
        public static string UIAction_LoadStackupTemplate {
            get {
                return ResourceManager.GetString("UIAction_LoadStackupTemplate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Modify layer.
        /// </summary>
        public static string UIAction_ModifyLayer {
            get {
                return ResourceManager.GetString("UIAction_ModifyLayer", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Paste.
        /// </summary>
        public static string UIAction_Paste {
            get {
                return ResourceManager.GetString("UIAction_Paste", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Remove Back Drill.
        /// </summary>
        public static string UIAction_RemoveBackDrill {
            get {
                return ResourceManager.GetString("UIAction_RemoveBackDrill", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Remove Board Substack.
        /// </summary>
        public static string UIAction_RemoveBoardSubstack {
            get {
                return ResourceManager.GetString("UIAction_RemoveBoardSubstack", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Remove Impedance Profile.
        /// </summary>
        public static string UIAction_RemoveImpedanceProfile {
            get {
                return ResourceManager.GetString("UIAction_RemoveImpedanceProfile", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Remove layer.
        /// </summary>
        public static string UIAction_RemoveLayer {
            get {
                return ResourceManager.GetString("UIAction_RemoveLayer", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Remove Substack.
        /// </summary>
        public static string UIAction_RemoveSubstack {
            get {
                return ResourceManager.GetString("UIAction_RemoveSubstack", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Remove Via Type.
        /// </summary>
        public static string UIAction_RemoveViaType {
            get {
                return ResourceManager.GetString("UIAction_RemoveViaType", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Signal layers count should be within 1..512 range.
        /// </summary>
        public static string UIAction_SignalLayersLimit {
            get {
                return ResourceManager.GetString("UIAction_SignalLayersLimit", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add Adhesive Film.
        /// </summary>
        public static string UIBoard_AddAdhesives {
            get {
                return ResourceManager.GetString("UIBoard_AddAdhesives", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add Coverlay.
        /// </summary>
        public static string UIBoard_AddCoverlays {
            get {
                return ResourceManager.GetString("UIBoard_AddCoverlays", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Board.
        /// </summary>
        public static string UIBoard_Board {
            get {
                return ResourceManager.GetString("UIBoard_Board", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cannot remove branch {0}:
        ///Some impedance profiles are using it..
        /// </summary>
        public static string UIBoard_CannotRemoveBranchMessage {
            get {
                return ResourceManager.GetString("UIBoard_CannotRemoveBranchMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cannot remove branch.
        /// </summary>
        public static string UIBoard_CannotRemoveBranchTittle {
            get {
                return ResourceManager.GetString("UIBoard_CannotRemoveBranchTittle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Description.
        /// </summary>
        public static string UIBoard_Description {
            get {
                return ResourceManager.GetString("UIBoard_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Layers.
        /// </summary>
        public static string UIBoard_LayerCount {
            get {
                return ResourceManager.GetString("UIBoard_LayerCount", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Not defined.
        /// </summary>
        public static string UIBoard_NotDefined {
            get {
                return ResourceManager.GetString("UIBoard_NotDefined", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Remove branch {0}?.
        /// </summary>
        public static string UIBoard_RemoveBranchMessage {
            get {
                return ResourceManager.GetString("UIBoard_RemoveBranchMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Selected position.
        /// </summary>
        public static string UIBoard_SelectedPosition {
            get {
                return ResourceManager.GetString("UIBoard_SelectedPosition", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Substacks.
        /// </summary>
        public static string UIBoard_Substacks {
            get {
                return ResourceManager.GetString("UIBoard_Substacks", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Surface Finish.
        /// </summary>
        public static string UIBoard_SurfaceFinish {
            get {
                return ResourceManager.GetString("UIBoard_SurfaceFinish", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Total Thickness.
        /// </summary>
        public static string UIBoard_TotalThickness {
            get {
                return ResourceManager.GetString("UIBoard_TotalThickness", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Substacks overlapping are not allowed.
        ///Cannot accept {0} substack {1}:
        ///There is already {2} substack {3}, which overlaps with the new one {4}.
        ///.
        /// </summary>
        public static string UIBoard_Validations_InvalidLayerSequance {
            get {
                return ResourceManager.GetString("UIBoard_Validations_InvalidLayerSequance", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cannot accept new thickness value:
        ///Only conductive layers allow zero thickness..
        /// </summary>
        public static string UIBoard_Validations_InvalidOuterThicknes {
            get {
                return ResourceManager.GetString("UIBoard_Validations_InvalidOuterThicknes", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cannot accept layer type {0}, because of mismatch with preceding layer type {1}.
        ///Index {2}, Layer {3}.
        /// </summary>
        public static string UIBoard_Validations_LayerMismatch {
            get {
                return ResourceManager.GetString("UIBoard_Validations_LayerMismatch", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Substacks sequance error.
        ///.
        /// </summary>
        public static string UIBoard_Validations_LayerStackConnectionError {
            get {
                return ResourceManager.GetString("UIBoard_Validations_LayerStackConnectionError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Substacks overlapping are not allowed.
        ///Cannot accept {0} substack {1}:
        ///There is already {2} substack {3}, which overlaps with the new one {4}.
        ///.
        /// </summary>
        public static string UIBoard_Validations_StacksOverlapped {
            get {
                return ResourceManager.GetString("UIBoard_Validations_StacksOverlapped", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Via structure.
        /// </summary>
        public static string UIBoard_ViaStructure {
            get {
                return ResourceManager.GetString("UIBoard_ViaStructure", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Blank.
        /// </summary>
        public static string UIBoardRender_Blank {
            get {
                return ResourceManager.GetString("UIBoardRender_Blank", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Insert after.
        /// </summary>
        public static string UIBoardRender_InsertAfterCommand {
            get {
                return ResourceManager.GetString("UIBoardRender_InsertAfterCommand", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Insert before.
        /// </summary>
        public static string UIBoardRender_InsertBeforeCommand {
            get {
                return ResourceManager.GetString("UIBoardRender_InsertBeforeCommand", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Insert into.
        /// </summary>
        public static string UIBoardRender_InsertIntoCommand {
            get {
                return ResourceManager.GetString("UIBoardRender_InsertIntoCommand", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to layers.
        /// </summary>
        public static string UIBoardRender_LayerCount {
            get {
                return ResourceManager.GetString("UIBoardRender_LayerCount", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to section.
        /// </summary>
        public static string UIBoardRender_SectionSuffix {
            get {
                return ResourceManager.GetString("UIBoardRender_SectionSuffix", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Thickness.
        /// </summary>
        public static string UIBoardRender_ThicknessName {
            get {
                return ResourceManager.GetString("UIBoardRender_ThicknessName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to There is no visible item to apply this change on.
        ///Try checking if visibility toggle is ON for your item..
        /// </summary>
        public static string UILabel_EmptySelection_Message {
            get {
                return ResourceManager.GetString("UILabel_EmptySelection_Message", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Nothing is selected.
        /// </summary>
        public static string UILabel_EmptySelection_Title {
            get {
                return ResourceManager.GetString("UILabel_EmptySelection_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Insert blank stack?.
        /// </summary>
        public static string UIMessage_InsertBlankStack {
            get {
                return ResourceManager.GetString("UIMessage_InsertBlankStack", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select stackup for import.
        /// </summary>
        public static string UIMessage_SelectStackup {
            get {
                return ResourceManager.GetString("UIMessage_SelectStackup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Branch.
        /// </summary>
        public static string UIPanel_Branch {
            get {
                return ResourceManager.GetString("UIPanel_Branch", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Specify stripline, microstrip or waveguide details for the Impedance Profile..
        /// </summary>
        public static string UIPanle_BranchSection_Description {
            get {
                return ResourceManager.GetString("UIPanle_BranchSection_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Conductive.
        /// </summary>
        public static string UIStackup_Conductive {
            get {
                return ResourceManager.GetString("UIStackup_Conductive", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Include Dielectric Layers.
        /// </summary>
        public static string UIStackup_IncludeDielectrics {
            get {
                return ResourceManager.GetString("UIStackup_IncludeDielectrics", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Adhesive.
        /// </summary>
        public static string UIStackup_LayerAdhesive {
            get {
                return ResourceManager.GetString("UIStackup_LayerAdhesive", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Core.
        /// </summary>
        public static string UIStackup_LayerCore {
            get {
                return ResourceManager.GetString("UIStackup_LayerCore", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Layers.
        /// </summary>
        public static string UIStackup_LayerCount {
            get {
                return ResourceManager.GetString("UIStackup_LayerCount", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Coverlay.
        /// </summary>
        public static string UIStackup_LayerCoverlay {
            get {
                return ResourceManager.GetString("UIStackup_LayerCoverlay", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Misc..
        /// </summary>
        public static string UIStackup_LayerMisc {
            get {
                return ResourceManager.GetString("UIStackup_LayerMisc", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Plane.
        /// </summary>
        public static string UIStackup_LayerPlane {
            get {
                return ResourceManager.GetString("UIStackup_LayerPlane", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Plating.
        /// </summary>
        public static string UIStackup_LayerPlating {
            get {
                return ResourceManager.GetString("UIStackup_LayerPlating", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Prepreg.
        /// </summary>
        public static string UIStackup_LayerPrepreg {
            get {
                return ResourceManager.GetString("UIStackup_LayerPrepreg", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Signal.
        /// </summary>
        public static string UIStackup_LayerSignal {
            get {
                return ResourceManager.GetString("UIStackup_LayerSignal", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Stiffener.
        /// </summary>
        public static string UIStackup_LayerStiffener {
            get {
                return ResourceManager.GetString("UIStackup_LayerStiffener", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Surface finish.
        /// </summary>
        public static string UIStackup_LayerSurfFinish {
            get {
                return ResourceManager.GetString("UIStackup_LayerSurfFinish", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Marking.
        /// </summary>
        public static string UIStackup_Marking {
            get {
                return ResourceManager.GetString("UIStackup_Marking", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Non conductive.
        /// </summary>
        public static string UIStackup_NonConductive {
            get {
                return ResourceManager.GetString("UIStackup_NonConductive", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Overlay.
        /// </summary>
        public static string UIStackup_Overlay {
            get {
                return ResourceManager.GetString("UIStackup_Overlay", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Solder mask.
        /// </summary>
        public static string UIStackup_SolderMask {
            get {
                return ResourceManager.GetString("UIStackup_SolderMask", resourceCulture);
            }
        }
    }
}
