namespace Melnotro.SCH.ServerViews.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Melnotro.SCH.ServerViews.Properties.Resources", typeof(Resources).Assembly);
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
        public static string AssignText {
            get {
                return ResourceManager.GetString("AssignText", resourceCulture);
            }
        }
        public static string ChooseComponentAssignText {
            get {
                return ResourceManager.GetString("ChooseComponentAssignText", resourceCulture);
            }
        }
        public static string ChooseWireAssignText {
            get {
                return ResourceManager.GetString("ChooseWireAssignText", resourceCulture);
            }
        }
        public static string ConnectionSignalsText {
            get {
                return ResourceManager.GetString("ConnectionSignalsText", resourceCulture);
            }
        }
        public static string DeleteText {
            get {
                return ResourceManager.GetString("DeleteText", resourceCulture);
            }
        }
        public static string DeSelectedByUserText {
            get {
                return ResourceManager.GetString("DeSelectedByUserText", resourceCulture);
            }
        }
        public static string FunctionalBlocksText {
            get {
                return ResourceManager.GetString("FunctionalBlocksText", resourceCulture);
            }
        }
        public static string FunctionsText {
            get {
                return ResourceManager.GetString("FunctionsText", resourceCulture);
            }
        }
        public static string FunctionText {
            get {
                return ResourceManager.GetString("FunctionText", resourceCulture);
            }
        }
        public static string ImplementedByText {
            get {
                return ResourceManager.GetString("ImplementedByText", resourceCulture);
            }
        }
        public static string InfoText {
            get {
                return ResourceManager.GetString("InfoText", resourceCulture);
            }
        }
        public static string KeyComponentsText {
            get {
                return ResourceManager.GetString("KeyComponentsText", resourceCulture);
            }
        }
        public static string NameText {
            get {
                return ResourceManager.GetString("NameText", resourceCulture);
            }
        }
        public static string NotApplicableText {
            get {
                return ResourceManager.GetString("NotApplicableText", resourceCulture);
            }
        }
        public static string NotConnectedText {
            get {
                return ResourceManager.GetString("NotConnectedText", resourceCulture);
            }
        }
        public static string NotMappedText {
            get {
                return ResourceManager.GetString("NotMappedText", resourceCulture);
            }
        }
        public static string PCBComponentText {
            get {
                return ResourceManager.GetString("PCBComponentText", resourceCulture);
            }
        }
        public static string PCBNetText {
            get {
                return ResourceManager.GetString("PCBNetText", resourceCulture);
            }
        }
        public static string SelectAnyFunctionalBlockText {
            get {
                return ResourceManager.GetString("SelectAnyFunctionalBlockText", resourceCulture);
            }
        }
        public static string SelectedByUserText {
            get {
                return ResourceManager.GetString("SelectedByUserText", resourceCulture);
            }
        }
        public static string SheetsText {
            get {
                return ResourceManager.GetString("SheetsText", resourceCulture);
            }
        }
        public static string TypeText {
            get {
                return ResourceManager.GetString("TypeText", resourceCulture);
            }
        }
    }
}
