namespace Melnotro.LayerStackManager.Module.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Този клас е генериран автоматично от класа StronglyTypedResourceBuilder с помощта на инструмента,
    // например ResGen или Visual Studio.
    // За да добавите или премахнете член, редактирайте файла .ResX и след това стартирайте ResGen
    // отново със следния параметър /str или пребъдете отново проекта на Visual Studio.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public partial class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Връща кеширания екземпляр на ResourceManager, използван от този клас.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Melnotro.LayerStackManager.Module.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Презаписва свойството CurrentUICulture на текущата нишка за всички
        ///   извиквания на ресурсите с използване на този силно типизиран клас за ресурси.
        /// </summary>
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
        ///   Търси локализиран низ, подобен на Do you want to accept the calculator values?.
        /// </summary>
        public static string Calculator_CommitChanges {
            get {
                return ResourceManager.GetString("Calculator_CommitChanges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, подобен на Impedance Profile Change.
        /// </summary>
        public static string UIAction_ChangeImpedanceProfileProperty {
            get {
                return ResourceManager.GetString("UIAction_ChangeImpedanceProfileProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, подобен на Layer Change.
        /// </summary>
        public static string UIAction_ChangeLayerProperty {
            get {
                return ResourceManager.GetString("UIAction_ChangeLayerProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, подобен на Stack Change.
        /// </summary>
        public static string UIAction_ChangeStackProperties {
            get {
                return ResourceManager.GetString("UIAction_ChangeStackProperties", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, подобен на Wafer Change.
        /// </summary>
        public static string UIAction_ChangeStackupProperty {
            get {
                return ResourceManager.GetString("UIAction_ChangeStackupProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, подобен на TLine Change.
        /// </summary>
        public static string UIAction_ChangeTransmissionLineProperty {
            get {
                return ResourceManager.GetString("UIAction_ChangeTransmissionLineProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, подобен на You have made some changes to the Layer Stack. Do you want to synchronize the PCB document with these changes.
        /// </summary>
        public static string UIAction_Confirmation_SynchronizeWithPCB {
            get {
                return ResourceManager.GetString("UIAction_Confirmation_SynchronizeWithPCB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, подобен на Towards the changed layer there are primitives. Do you want primitives to be removed before layer change?.
        /// </summary>
        public static string UIAction_PrimitiveRemoveOnLayerChangedConfirmation {
            get {
                return ResourceManager.GetString("UIAction_PrimitiveRemoveOnLayerChangedConfirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, подобен на Clear Primitives.
        /// </summary>
        public static string UIAction_PrimitiveRemoveOnLayerChangedTitle {
            get {
                return ResourceManager.GetString("UIAction_PrimitiveRemoveOnLayerChangedTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, подобен на The layer stack has primitives. Do you want primitives to be removed before preset load?.
        /// </summary>
        public static string UIAction_PrimitiveRemoveOnPresetLoadConfirmation {
            get {
                return ResourceManager.GetString("UIAction_PrimitiveRemoveOnPresetLoadConfirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, подобен на Clear Primitives.
        /// </summary>
        public static string UIAction_PrimitiveRemoveOnPresetLoadTitle {
            get {
                return ResourceManager.GetString("UIAction_PrimitiveRemoveOnPresetLoadTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, подобен на One or more spans have built with one signal layer. Symmetry cannot be applied.
        /// </summary>
        public static string UIAction_SpansDisablingStackSymmetryConfirmation {
            get {
                return ResourceManager.GetString("UIAction_SpansDisablingStackSymmetryConfirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, подобен на drilling.
        /// </summary>
        public static string UIAction_SpansDisablingStackSymmetryConfirmation_DrillPart {
            get {
                return ResourceManager.GetString("UIAction_SpansDisablingStackSymmetryConfirmation_DrillPart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, подобен на vias and drilling.
        /// </summary>
        public static string UIAction_SpansDisablingStackSymmetryConfirmation_ViaAndDrillPart {
            get {
                return ResourceManager.GetString("UIAction_SpansDisablingStackSymmetryConfirmation_ViaAndDrillPart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, подобен на vias.
        /// </summary>
        public static string UIAction_SpansDisablingStackSymmetryConfirmation_ViaPart {
            get {
                return ResourceManager.GetString("UIAction_SpansDisablingStackSymmetryConfirmation_ViaPart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, подобен на Symmetry cannot be applied.
        /// </summary>
        public static string UIAction_SpansDisablingStackSymmetryTitle {
            get {
                return ResourceManager.GetString("UIAction_SpansDisablingStackSymmetryTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, подобен на Layer Stack Change.
        /// </summary>
        public static string UIAction_UndoRedo_SynchronizeWithPCB {
            get {
                return ResourceManager.GetString("UIAction_UndoRedo_SynchronizeWithPCB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, подобен на Layer stack must contain at least one electric layer that is not Reference plane..
        /// </summary>
        public static string Validation_Stack_MustBeAtLeastOneElectricLayer {
            get {
                return ResourceManager.GetString("Validation_Stack_MustBeAtLeastOneElectricLayer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, подобен на Layer stack must contain at least one plane, split plane or mid-layer..
        /// </summary>
        public static string Validation_Stack_MustBeAtLeastOnePELayer {
            get {
                return ResourceManager.GetString("Validation_Stack_MustBeAtLeastOnePELayer", resourceCulture);
            }
        }
    }
}
