/*
 * Gives typed, read-only access to the entries of an embedded string resource table named
 * LocalizedStrings. Each static property passes its own key literal, together with the culture
 * override in resourceCulture, to one ResourceManager that is created on first use and kept in
 * resourceMan. Changing Culture therefore changes the value returned by every property on its next
 * read, and no property caches its result.
 */
namespace Melnotro.Designer.Mechatronic.Properties {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс был автоматически создан при помощи такого средства, как StronglyTypedResourceBuilder
    // класс с помощью таких средств, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX, а затем перезапустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class LocalizedStrings {
        
        /// <summary>
        /// Cached manager: null until the ResourceManager property is first read, then reused by
        /// every lookup in this class.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Culture passed to every GetString call; it starts null, and a null culture makes
        /// ResourceManager use the current thread's UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// Nothing to construct: every member is static, so an instance holds no state.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LocalizedStrings() {
        }

        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, используемый этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            // Lazy creation without a lock: two threads reading at once may each build a manager,
            // and the last assignment is kept; both are built from the same name and assembly.
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name is the manifest name of the embedded .resources file. If it
                    // does not match, creation still succeeds, but the first GetString throws
                    // MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Melnotro.Designer.Mechatronic.Properties.LocalizedStrings", typeof(LocalizedStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                // No validation; assigning null restores lookup by the current UI culture.
                resourceCulture = value;
            }
        }

        /// <summary>
        /// Like every property below, a read does a fresh lookup; nothing is cached in this class
        /// beyond the manager itself.
        /// </summary>
        internal static string Alternate_parts__0_were_not_transferred_from_ecad {
            get {
                return ResourceManager.GetString("Alternate_parts__0_were_not_transferred_from_ecad", resourceCulture);
            }
        }
        
        internal static string ApplyingChanges {
            get {
                return ResourceManager.GetString("ApplyingChanges", resourceCulture);
            }
        }

        /// <summary>
        /// Separate key from ApplyingChanges; the trailing underscores are part of the key and must
        /// match the resource entry.
        /// </summary>
        internal static string ApplyingChanges__ {
            get {
                return ResourceManager.GetString("ApplyingChanges__", resourceCulture);
            }
        }

        internal static string BottomDecalName {
            get {
                return ResourceManager.GetString("BottomDecalName", resourceCulture);
            }
        }

        /// <summary>
        /// The key literal must match the resource entry name exactly as spelled here; renaming
        /// only the property leaves the key unchanged.
        /// </summary>
        internal static string CantApplyChagnesToProjectWithVariants {
            get {
                return ResourceManager.GetString("CantApplyChagnesToProjectWithVariants", resourceCulture);
            }
        }
        
        /// <summary>
        /// If no entry with this key exists for the culture or its fallbacks, the getter returns
        /// null.
        /// </summary>
        internal static string CantApplyDueToLocked {
            get {
                return ResourceManager.GetString("CantApplyDueToLocked", resourceCulture);
            }
        }

        internal static string ChangeAppearanceChanged {
            get {
                return ResourceManager.GetString("ChangeAppearanceChanged", resourceCulture);
            }
        }
        
        /// <summary>
        /// Lookup order is resourceCulture, then its parent cultures, then the neutral resources
        /// embedded in the assembly.
        /// </summary>
        internal static string ChangeChanged {
            get {
                return ResourceManager.GetString("ChangeChanged", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter returns the raw resource text without any string formatting applied.
        /// </summary>
        internal static string ChangesApplicableForVar0Only {
            get {
                return ResourceManager.GetString("ChangesApplicableForVar0Only", resourceCulture);
            }
        }

        internal static string Checkout {
            get {
                return ResourceManager.GetString("Checkout", resourceCulture);
            }
        }

        /// <summary>
        /// Distinct key from Checkout; each property reads only its own entry.
        /// </summary>
        internal static string CheckoutProjectToLocal {
            get {
                return ResourceManager.GetString("CheckoutProjectToLocal", resourceCulture);
            }
        }
        
        /// <summary>
        /// Setting Culture affects this and every other property on their next read.
        /// </summary>
        internal static string CloseTheProjectBeforeCheckout {
            get {
                return ResourceManager.GetString("CloseTheProjectBeforeCheckout", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns the value as stored; any trimming or formatting is left to the caller.
        /// </summary>
        internal static string CollectingDataToUpload {
            get {
                return ResourceManager.GetString("CollectingDataToUpload", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns the string exactly as stored, including any line breaks or spacing in the
        /// resource value.
        /// </summary>
        internal static string Components0CouldBeNotRecognized {
            get {
                return ResourceManager.GetString("Components0CouldBeNotRecognized", resourceCulture);
            }
        }
        
        /// <summary>
        /// Reading this before the manager exists triggers its lazy creation in the ResourceManager
        /// property.
        /// </summary>
        internal static string CreatingPcbAssembly {
            get {
                return ResourceManager.GetString("CreatingPcbAssembly", resourceCulture);
            }
        }
        
        internal static string CurrentDesignNotValidErrors {
            get {
                return ResourceManager.GetString("CurrentDesignNotValidErrors", resourceCulture);
            }
        }

        /// <summary>
        /// The getter is read-only; the value changes only by editing the resource file or
        /// switching culture.
        /// </summary>
        internal static string DetectionChanges {
            get {
                return ResourceManager.GetString("DetectionChanges", resourceCulture);
            }
        }

        internal static string ExportingData {
            get {
                return ResourceManager.GetString("ExportingData", resourceCulture);
            }
        }

        /// <summary>
        /// ImportingData and ExportingData are separate keys looked up independently.
        /// </summary>
        internal static string ImportingData {
            get {
                return ResourceManager.GetString("ImportingData", resourceCulture);
            }
        }
        
        /// <summary>
        /// A missing manifest resource for the whole set surfaces here as
        /// MissingManifestResourceException rather than null.
        /// </summary>
        internal static string Message3dLockedRegionNoDefined {
            get {
                return ResourceManager.GetString("Message3dLockedRegionNoDefined", resourceCulture);
            }
        }
        
        internal static string MessageAutoFixSegments {
            get {
                return ResourceManager.GetString("MessageAutoFixSegments", resourceCulture);
            }
        }
        
        /// <summary>
        /// Internal visibility limits these accessors to this assembly.
        /// </summary>
        internal static string MessageConstraintAppliedToMoveComponent {
            get {
                return ResourceManager.GetString("MessageConstraintAppliedToMoveComponent", resourceCulture);
            }
        }

        /// <summary>
        /// The culture argument is read from the static field at call time, not captured when the
        /// manager is built.
        /// </summary>
        internal static string MessageCutoutOnSplitLine {
            get {
                return ResourceManager.GetString("MessageCutoutOnSplitLine", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is passed as a literal string, so a mismatch with the resource file is not
        /// caught at compile time.
        /// </summary>
        internal static string MessageCutoutsTransferedAsHoles {
            get {
                return ResourceManager.GetString("MessageCutoutsTransferedAsHoles", resourceCulture);
            }
        }
        
        internal static string MessageDesignIsNotValid {
            get {
                return ResourceManager.GetString("MessageDesignIsNotValid", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each call passes resourceCulture explicitly, so a value set through Culture overrides
        /// the thread's UI culture.
        /// </summary>
        internal static string MessageFailedToSplitRegion {
            get {
                return ResourceManager.GetString("MessageFailedToSplitRegion", resourceCulture);
            }
        }

        internal static string MessageRegionNotRecognized {
            get {
                return ResourceManager.GetString("MessageRegionNotRecognized", resourceCulture);
            }
        }

        internal static string MessageVersionOfCoDesignerUsedForPushingIsNewer {
            get {
                return ResourceManager.GetString("MessageVersionOfCoDesignerUsedForPushingIsNewer", resourceCulture);
            }
        }

        /// <summary>
        /// Paired with the Newer entry above; the two keys differ only in their last word.
        /// </summary>
        internal static string MessageVersionOfCoDesignerUsedForPushingIsOutdated {
            get {
                return ResourceManager.GetString("MessageVersionOfCoDesignerUsedForPushingIsOutdated", resourceCulture);
            }
        }
        
        /// <summary>
        /// A culture-specific resource missing only this entry falls back to the neutral value
        /// rather than returning null.
        /// </summary>
        internal static string Multiple_0_components {
            get {
                return ResourceManager.GetString("Multiple_0_components", resourceCulture);
            }
        }
        
        internal static string NoBoardDesignOpen {
            get {
                return ResourceManager.GetString("NoBoardDesignOpen", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter returns the raw stored text; nothing is substituted for the digit that
        /// appears in the key.
        /// </summary>
        internal static string NoDesign0Side {
            get {
                return ResourceManager.GetString("NoDesign0Side", resourceCulture);
            }
        }
        
        /// <summary>
        /// Keys are case-sensitive by default, so this lowercase spelling must match the entry
        /// exactly.
        /// </summary>
        internal static string Nolocaldesign {
            get {
                return ResourceManager.GetString("Nolocaldesign", resourceCulture);
            }
        }
        
        internal static string NoVariations {
            get {
                return ResourceManager.GetString("NoVariations", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate entry from NoVariations; the longer key is not derived from the shorter one.
        /// </summary>
        internal static string NoVariationsVariant {
            get {
                return ResourceManager.GetString("NoVariationsVariant", resourceCulture);
            }
        }
        
        internal static string Part_Mcad_placed_deleted_in_Ecad {
            get {
                return ResourceManager.GetString("Part_Mcad_placed_deleted_in_Ecad", resourceCulture);
            }
        }
        
        /// <summary>
        /// Setting Culture to the invariant culture makes this return the neutral resource value.
        /// </summary>
        internal static string PleaseCloseCurrentProjectBeforeCreateNew {
            get {
                return ResourceManager.GetString("PleaseCloseCurrentProjectBeforeCreateNew", resourceCulture);
            }
        }
        
        internal static string ProjectCreationError {
            get {
                return ResourceManager.GetString("ProjectCreationError", resourceCulture);
            }
        }

        internal static string Pulling {
            get {
                return ResourceManager.GetString("Pulling", resourceCulture);
            }
        }
        
        internal static string PullingDesignFromServer {
            get {
                return ResourceManager.GetString("PullingDesignFromServer", resourceCulture);
            }
        }
        
        /// <summary>
        /// Pulling, PullingDesignFromServer and PullingRevisionFromServer are three independent
        /// keys with no shared prefix lookup.
        /// </summary>
        internal static string PullingRevisionFromServer {
            get {
                return ResourceManager.GetString("PullingRevisionFromServer", resourceCulture);
            }
        }
        
        /// <summary>
        /// Static property: no instance is needed to read it.
        /// </summary>
        internal static string PushingDesign {
            get {
                return ResourceManager.GetString("PushingDesign", resourceCulture);
            }
        }
        
        internal static string ReadingCurrentDesign {
            get {
                return ResourceManager.GetString("ReadingCurrentDesign", resourceCulture);
            }
        }
        
        internal static string SavingDesign {
            get {
                return ResourceManager.GetString("SavingDesign", resourceCulture);
            }
        }

        /// <summary>
        /// Spelling inside the key, including bodybess, must stay as is to match the resource
        /// entry.
        /// </summary>
        internal static string Secondary_hole_of_movable_bodybess_component_moved {
            get {
                return ResourceManager.GetString("Secondary_hole_of_movable_bodybess_component_moved", resourceCulture);
            }
        }
        
        internal static string ToolTipRoomsAreNotSupportedInCM {
            get {
                return ResourceManager.GetString("ToolTipRoomsAreNotSupportedInCM", resourceCulture);
            }
        }
        
        /// <summary>
        /// TopDecalName and BottomDecalName are read the same way and can differ per culture.
        /// </summary>
        internal static string TopDecalName {
            get {
                return ResourceManager.GetString("TopDecalName", resourceCulture);
            }
        }
        
        /// <summary>
        /// Trailing underscores belong to the key; the property name and key string are identical
        /// here.
        /// </summary>
        internal static string Unable_define_proper_orientation_of_component__0_ {
            get {
                return ResourceManager.GetString("Unable_define_proper_orientation_of_component__0_", resourceCulture);
            }
        }
        
        internal static string Unable_determine_location__0_because_outside_board {
            get {
                return ResourceManager.GetString("Unable_determine_location__0_because_outside_board", resourceCulture);
            }
        }
        
        internal static string Unable_export_component {
            get {
                return ResourceManager.GetString("Unable_export_component", resourceCulture);
            }
        }
        
        /// <summary>
        /// Unable_export_component_type and Unable_export_component are separate keys; neither
        /// falls back to the other.
        /// </summary>
        internal static string Unable_export_component_type {
            get {
                return ResourceManager.GetString("Unable_export_component_type", resourceCulture);
            }
        }
        
        internal static string Unable_export_copper_region {
            get {
                return ResourceManager.GetString("Unable_export_copper_region", resourceCulture);
            }
        }
        
        internal static string Unable_export_cutout {
            get {
                return ResourceManager.GetString("Unable_export_cutout", resourceCulture);
            }
        }
        
        /// <summary>
        /// GetString throws InvalidOperationException if the entry under this key is not a string.
        /// </summary>
        internal static string Unable_export_geometry_shape {
            get {
                return ResourceManager.GetString("Unable_export_geometry_shape", resourceCulture);
            }
        }

        internal static string Unable_export_hole {
            get {
                return ResourceManager.GetString("Unable_export_hole", resourceCulture);
            }
        }
        
        internal static string Unable_export_layer {
            get {
                return ResourceManager.GetString("Unable_export_layer", resourceCulture);
            }
        }
        
        /// <summary>
        /// A lookup for a culture loads that culture's satellite assembly on first use, if one is
        /// deployed.
        /// </summary>
        internal static string Unable_export_project_variant {
            get {
                return ResourceManager.GetString("Unable_export_project_variant", resourceCulture);
            }
        }
        
        internal static string Unable_export_variant_component_type {
            get {
                return ResourceManager.GetString("Unable_export_variant_component_type", resourceCulture);
            }
        }
        
        internal static string Unable_export_via {
            get {
                return ResourceManager.GetString("Unable_export_via", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each Unable_import_ accessor performs its own independent lookup by full key.
        /// </summary>
        internal static string Unable_import_assembly_component {
            get {
                return ResourceManager.GetString("Unable_import_assembly_component", resourceCulture);
            }
        }
        
        internal static string Unable_import_board_layer {
            get {
                return ResourceManager.GetString("Unable_import_board_layer", resourceCulture);
            }
        }
        
        internal static string Unable_import_element_shape {
            get {
                return ResourceManager.GetString("Unable_import_element_shape", resourceCulture);
            }
        }
        
        internal static string Unable_import_hole_or_cutout {
            get {
                return ResourceManager.GetString("Unable_import_hole_or_cutout", resourceCulture);
            }
        }

        internal static string Unable_import_instance {
            get {
                return ResourceManager.GetString("Unable_import_instance", resourceCulture);
            }
        }
        
        internal static string Unable_sync_bodyless_component_multihole_same_size {
            get {
                return ResourceManager.GetString("Unable_sync_bodyless_component_multihole_same_size", resourceCulture);
            }
        }

        /// <summary>
        /// The key keeps the triple c of the property name; both must change together with the
        /// resource file.
        /// </summary>
        internal static string UnableAcccessUpdateServer {
            get {
                return ResourceManager.GetString("UnableAcccessUpdateServer", resourceCulture);
            }
        }

        internal static string UploadingDesign {
            get {
                return ResourceManager.GetString("UploadingDesign", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looked up with the same spelling as the property name, including its first word.
        /// </summary>
        internal static string WaringTooltipSplineIsInShape {
            get {
                return ResourceManager.GetString("WaringTooltipSplineIsInShape", resourceCulture);
            }
        }
        
        /// <summary>
        /// Digits 0, 1 and 2 in the key are plain characters to the lookup; the text comes back
        /// unformatted.
        /// </summary>
        internal static string Warning_component_0_was_reannotated_in_ECAD_from_1_to_2_ {
            get {
                return ResourceManager.GetString("Warning_component_0_was_reannotated_in_ECAD_from_1_to_2_", resourceCulture);
            }
        }
        
        internal static string WarningComponentsOnFlexRegion {
            get {
                return ResourceManager.GetString("WarningComponentsOnFlexRegion", resourceCulture);
            }
        }
        
        /// <summary>
        /// If Culture is changed between two reads, this and every other accessor reflects the new
        /// culture on the next read.
        /// </summary>
        internal static string WarningThereAreMatesPlacementMayNotBeDoneProperly {
            get {
                return ResourceManager.GetString("WarningThereAreMatesPlacementMayNotBeDoneProperly", resourceCulture);
            }
        }
    }
}
