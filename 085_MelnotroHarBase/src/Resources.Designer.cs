namespace Melnotro.Har.Base {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Melnotro.Har.Base.Resources", typeof(Resources).Assembly);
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
        
        internal static string ChangeTemplateCaptionBrowse {
            get {
                return ResourceManager.GetString("ChangeTemplateCaptionBrowse", resourceCulture);
            }
        }
        
        internal static string ChangeTemplateCaptionBrowseEmpty {
            get {
                return ResourceManager.GetString("ChangeTemplateCaptionBrowseEmpty", resourceCulture);
            }
        }
        
        internal static string ChangeTemplateCaptionGeneralFolder {
            get {
                return ResourceManager.GetString("ChangeTemplateCaptionGeneralFolder", resourceCulture);
            }
        }
        
        internal static string ChooseFirstCorner {
            get {
                return ResourceManager.GetString("ChooseFirstCorner", resourceCulture);
            }
        }
        
        internal static string ChooseLocationMarkPosition {
            get {
                return ResourceManager.GetString("ChooseLocationMarkPosition", resourceCulture);
            }
        }
        
        internal static string ChooseNavigationPoint {
            get {
                return ResourceManager.GetString("ChooseNavigationPoint", resourceCulture);
            }
        }
        
        internal static string ChooseObjectToBringToFront {
            get {
                return ResourceManager.GetString("ChooseObjectToBringToFront", resourceCulture);
            }
        }
        
        internal static string ChooseObjectToBringToFrontOf {
            get {
                return ResourceManager.GetString("ChooseObjectToBringToFrontOf", resourceCulture);
            }
        }
        
        internal static string ChooseObjectToDelete {
            get {
                return ResourceManager.GetString("ChooseObjectToDelete", resourceCulture);
            }
        }
        
        internal static string ChooseObjectToMove {
            get {
                return ResourceManager.GetString("ChooseObjectToMove", resourceCulture);
            }
        }
        
        internal static string ChooseObjectToMoveToFront {
            get {
                return ResourceManager.GetString("ChooseObjectToMoveToFront", resourceCulture);
            }
        }
        
        internal static string ChooseObjectToRotate {
            get {
                return ResourceManager.GetString("ChooseObjectToRotate", resourceCulture);
            }
        }
        
        internal static string ChooseObjectToSendToBack {
            get {
                return ResourceManager.GetString("ChooseObjectToSendToBack", resourceCulture);
            }
        }
        
        internal static string ChooseSecondCorner {
            get {
                return ResourceManager.GetString("ChooseSecondCorner", resourceCulture);
            }
        }
        
        internal static string DocumentIsNotUnderVersionControl {
            get {
                return ResourceManager.GetString("DocumentIsNotUnderVersionControl", resourceCulture);
            }
        }
        
        internal static string DocumentShouldBeSavedFirst {
            get {
                return ResourceManager.GetString("DocumentShouldBeSavedFirst", resourceCulture);
            }
        }
        
        internal static string JumpToLocation {
            get {
                return ResourceManager.GetString("JumpToLocation", resourceCulture);
            }
        }
    }
}
