namespace Melnotro.SCH.Dialogs.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resource {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Melnotro.SCH.Dialogs.Properties.Resource", typeof(Resource).Assembly);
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
        
        public static string PrintPreviewDialog_Common_SelectAreaCommandDescription {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_Common_SelectAreaCommandDescription", resourceCulture);
            }
        }
        
        public static string PrintPreviewDialog_Drawings_Blankets {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_Drawings_Blankets", resourceCulture);
            }
        }
        
        public static string PrintPreviewDialog_Drawings_BlockHeader {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_Drawings_BlockHeader", resourceCulture);
            }
        }
        
        public static string PrintPreviewDialog_Drawings_Checkbox {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_Drawings_Checkbox", resourceCulture);
            }
        }
        
        public static string PrintPreviewDialog_Drawings_IncludeCollapsedNotes {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_Drawings_IncludeCollapsedNotes", resourceCulture);
            }
        }
        
        public static string PrintPreviewDialog_Drawings_NoERC {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_Drawings_NoERC", resourceCulture);
            }
        }
        
        public static string PrintPreviewDialog_Drawings_Notes {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_Drawings_Notes", resourceCulture);
            }
        }
        
        public static string PrintPreviewDialog_Drawings_ParameterSets {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_Drawings_ParameterSets", resourceCulture);
            }
        }
        
        public static string PrintPreviewDialog_Drawings_Probes {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_Drawings_Probes", resourceCulture);
            }
        }
        
        public static string PrintPreviewDialog_Drawings_SmallCross {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_Drawings_SmallCross", resourceCulture);
            }
        }
        
        public static string PrintPreviewDialog_Drawings_TabHeader {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_Drawings_TabHeader", resourceCulture);
            }
        }
        
        public static string PrintPreviewDialog_Drawings_ThickCross {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_Drawings_ThickCross", resourceCulture);
            }
        }
        
        public static string PrintPreviewDialog_Drawings_ThinCross {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_Drawings_ThinCross", resourceCulture);
            }
        }
        
        public static string PrintPreviewDialog_Drawings_Triangle {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_Drawings_Triangle", resourceCulture);
            }
        }
        
        public static string PrintPreviewDialog_Expansion_BlockHeader {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_Expansion_BlockHeader", resourceCulture);
            }
        }
        
        public static string PrintPreviewDialog_Expansion_Description {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_Expansion_Description", resourceCulture);
            }
        }
        
        public static string PrintPreviewDialog_Expansion_Designator {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_Expansion_Designator", resourceCulture);
            }
        }
        
        public static string PrintPreviewDialog_Expansion_Document {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_Expansion_Document", resourceCulture);
            }
        }
        
        public static string PrintPreviewDialog_Expansion_NetLabels {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_Expansion_NetLabels", resourceCulture);
            }
        }
        
        public static string PrintPreviewDialog_Expansion_Ports {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_Expansion_Ports", resourceCulture);
            }
        }
        
        public static string PrintPreviewDialog_Expansion_Sheet {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_Expansion_Sheet", resourceCulture);
            }
        }
        
        public static string PrintPreviewDialog_MessageBox_CanNotRunPrinterInstalation {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_MessageBox_CanNotRunPrinterInstalation", resourceCulture);
            }
        }
        
        public static string PrintPreviewDialog_MessageBox_ErrorTitle {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_MessageBox_ErrorTitle", resourceCulture);
            }
        }
        
        public static string PrintPreviewDialog_MessageBox_InformationTitle {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_MessageBox_InformationTitle", resourceCulture);
            }
        }
        
        public static string PrintPreviewDialog_MessageBox_PaperKindChanged {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_MessageBox_PaperKindChanged", resourceCulture);
            }
        }
        
        public static string PrintPreviewDialog_ShortTitle {
            get {
                return ResourceManager.GetString("PrintPreviewDialog_ShortTitle", resourceCulture);
            }
        }
    }
}
