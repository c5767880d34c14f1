namespace SelsaRix.UI.Properties {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc. The strings come
    ///   from Resources.resx, the icon from ../Resources/selsaRix.ico, embedded as
    ///   SelsaRix.UI.Resources.selsaRix.ico. Public: the add-ins show these texts.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SelsaRix.UI.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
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
        ///   Looks up a localized string similar to SelsaRix sign-in.
        /// </summary>
        public static string msg_AuthTitle {
            get {
                return ResourceManager.GetString("msg_AuthTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The SelsaRix sign-in details are not filled in. Please enter the server address, login and password in the settings..
        /// </summary>
        public static string msg_AuthDetailsNotFulfilled {
            get {
                return ResourceManager.GetString("msg_AuthDetailsNotFulfilled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SelsaRix could not sign in with the details given. Please check the server address, login and password in the settings..
        /// </summary>
        public static string msg_AuthDetailsWrong {
            get {
                return ResourceManager.GetString("msg_AuthDetailsWrong", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SelsaRix access.
        /// </summary>
        public static string msg_AccessTitle {
            get {
                return ResourceManager.GetString("msg_AccessTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your SelsaRix account is not allowed to export data. Please ask your SelsaRix administrator for access..
        /// </summary>
        public static string msg_AccessError {
            get {
                return ResourceManager.GetString("msg_AccessError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There is no BOM or catalog in SelsaRix for this model..
        /// </summary>
        public static string msg_LocateNoBOMorCatalog {
            get {
                return ResourceManager.GetString("msg_LocateNoBOMorCatalog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The properties of the model will be updated from the BOM &lt;BOM_PartNumber&gt; with the property template '&lt;template_name&gt;'. Do you want to continue?.
        /// </summary>
        public static string btnUpdateProperties_Confirmation {
            get {
                return ResourceManager.GetString("btnUpdateProperties_Confirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The following properties will be updated, or created where they do not exist:.
        /// </summary>
        public static string btnUpdateProperties_ConfirmationEx {
            get {
                return ResourceManager.GetString("btnUpdateProperties_ConfirmationEx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The SelsaRix background uploader now runs under another account than '{0}', the one it ran under before. Files it uploads are read with the new account's rights. Do you want to continue the export?.
        /// </summary>
        public static string msg_UploaderAccountChanged {
            get {
                return ResourceManager.GetString("msg_UploaderAccountChanged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The background uploader reads the exported files with the rights of the Windows account its service runs under..
        /// </summary>
        public static string tooltip_UploaderAccountChanged {
            get {
                return ResourceManager.GetString("tooltip_UploaderAccountChanged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The {0} model already has a part number in the {1}: '{2}'. Do you want to overwrite it?.
        /// </summary>
        public static string msg_PartNumberExists {
            get {
                return ResourceManager.GetString("msg_PartNumberExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A part number is already stored in the {1}, which take precedence over the {0}. The new part number may not be the one that is shown. Do you want to continue?.
        /// </summary>
        public static string msg_PartNumberHigherPrecedence {
            get {
                return ResourceManager.GetString("msg_PartNumberHigherPrecedence", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A part number is already stored in the {1}. The new part number in the {0} takes precedence over it. Do you want to continue?.
        /// </summary>
        public static string msg_PartNumberLowerPrecedence {
            get {
                return ResourceManager.GetString("msg_PartNumberLowerPrecedence", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Downloading the update....
        /// </summary>
        public static string addinUpdateMessage {
            get {
                return ResourceManager.GetString("addinUpdateMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The update of {0} could not be downloaded. Please try again later..
        /// </summary>
        public static string addinUpdateErrorMessage {
            get {
                return ResourceManager.GetString("addinUpdateErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The update of {0} has been downloaded. {0} will close to install it. Install the update now?.
        /// </summary>
        public static string msg_AddInUpdate {
            get {
                return ResourceManager.GetString("msg_AddInUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The update of {0} has been downloaded. Install the update now?.
        /// </summary>
        public static string msg_AddInUpdateWithoutExit {
            get {
                return ResourceManager.GetString("msg_AddInUpdateWithoutExit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a System.Drawing.Icon: the SelsaRix icon of the dialogs.
        /// </summary>
        public static global::System.Drawing.Icon selsaRix {
            get {
                using (global::System.IO.Stream stream = typeof(Resources).Assembly.GetManifestResourceStream("SelsaRix.UI.Resources.selsaRix.ico")) {
                    return new global::System.Drawing.Icon(stream);
                }
            }
        }

        public static string pbIncludeLibRef_ToolTip {
            get {
                return ResourceManager.GetString("pbIncludeLibRef_ToolTip", resourceCulture);
            }
        }

        public static string pbPnSelector_ToolTip_Melnotro {
            get {
                return ResourceManager.GetString("pbPnSelector_ToolTip_Melnotro", resourceCulture);
            }
        }

        public static string useMelnotroBoMSettings_ToolTip {
            get {
                return ResourceManager.GetString("useMelnotroBoMSettings_ToolTip", resourceCulture);
            }
        }

        public static string useMelnotroBoardSettings_ToolTip {
            get {
                return ResourceManager.GetString("useMelnotroBoardSettings_ToolTip", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a System.Drawing.Bitmap: the question mark beside a setting that shows its
        ///   tooltip (../Resources/question_mark.png, embedded as SelsaRix.UI.Resources.question_mark.png).
        /// </summary>
        public static global::System.Drawing.Bitmap question_mark {
            get {
                using (global::System.IO.Stream stream = typeof(Resources).Assembly.GetManifestResourceStream("SelsaRix.UI.Resources.question_mark.png")) {
                    return new global::System.Drawing.Bitmap(stream);
                }
            }
        }
    }
}
