namespace Melnotro.Har.Base.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Melnotro.Har.Base.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string CannotRedo {
            get {
                return ResourceManager.GetString("CannotRedo", resourceCulture);
            }
        }
        
        internal static string CannotUndo {
            get {
                return ResourceManager.GetString("CannotUndo", resourceCulture);
            }
        }
        
        internal static string ComponentProperties {
            get {
                return ResourceManager.GetString("ComponentProperties", resourceCulture);
            }
        }
        
        internal static string InvalidDocumentData {
            get {
                return ResourceManager.GetString("InvalidDocumentData", resourceCulture);
            }
        }
        
        internal static string InvalidParametersForSilentMode {
            get {
                return ResourceManager.GetString("InvalidParametersForSilentMode", resourceCulture);
            }
        }
        
        internal static string NoDatasheetsText {
            get {
                return ResourceManager.GetString("NoDatasheetsText", resourceCulture);
            }
        }
        
        internal static string NothingToRedo {
            get {
                return ResourceManager.GetString("NothingToRedo", resourceCulture);
            }
        }
        
        internal static string NothingToUndo {
            get {
                return ResourceManager.GetString("NothingToUndo", resourceCulture);
            }
        }
        
        internal static string Properties {
            get {
                return ResourceManager.GetString("Properties", resourceCulture);
            }
        }
        
        internal static string Redo {
            get {
                return ResourceManager.GetString("Redo", resourceCulture);
            }
        }
        
        internal static string SupplierLinks {
            get {
                return ResourceManager.GetString("SupplierLinks", resourceCulture);
            }
        }
        
        internal static string TemplateText {
            get {
                return ResourceManager.GetString("TemplateText", resourceCulture);
            }
        }
        
        internal static string Undo {
            get {
                return ResourceManager.GetString("Undo", resourceCulture);
            }
        }
    }
}
