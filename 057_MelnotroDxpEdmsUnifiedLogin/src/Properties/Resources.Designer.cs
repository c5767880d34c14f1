namespace Melnotro.Dxp.Edms.UnifiedLogin.Properties {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Для добавления или удаления члена измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Melnotro.Dxp.Edms.UnifiedLogin.Properties.Resources", typeof(Resources).Assembly);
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
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string AuthenticationCanceled {
            get {
                return ResourceManager.GetString("AuthenticationCanceled", resourceCulture);
            }
        }
        
        public static string ButtonCancel {
            get {
                return ResourceManager.GetString("ButtonCancel", resourceCulture);
            }
        }
        
        public static string ButtonConnect {
            get {
                return ResourceManager.GetString("ButtonConnect", resourceCulture);
            }
        }
        
        public static string ButtonLoginModeDefault {
            get {
                return ResourceManager.GetString("ButtonLoginModeDefault", resourceCulture);
            }
        }
        
        public static string ButtonLoginModeLegacy {
            get {
                return ResourceManager.GetString("ButtonLoginModeLegacy", resourceCulture);
            }
        }
        
        public static string ButtonNext {
            get {
                return ResourceManager.GetString("ButtonNext", resourceCulture);
            }
        }
        
        public static string ButtonPreferences {
            get {
                return ResourceManager.GetString("ButtonPreferences", resourceCulture);
            }
        }
        
        public static string ButtonSignIn {
            get {
                return ResourceManager.GetString("ButtonSignIn", resourceCulture);
            }
        }
        
        public static string CaptionDefaultMode {
            get {
                return ResourceManager.GetString("CaptionDefaultMode", resourceCulture);
            }
        }
        
        public static string CaptionLegacyMode {
            get {
                return ResourceManager.GetString("CaptionLegacyMode", resourceCulture);
            }
        }
        
        public static string ErrorAccessTokenEmpty {
            get {
                return ResourceManager.GetString("ErrorAccessTokenEmpty", resourceCulture);
            }
        }
        
        public static string ErrorActionWaitServiceIsEmpty {
            get {
                return ResourceManager.GetString("ErrorActionWaitServiceIsEmpty", resourceCulture);
            }
        }
        
        public static string ErrorAuthServiceAddressEmpty {
            get {
                return ResourceManager.GetString("ErrorAuthServiceAddressEmpty", resourceCulture);
            }
        }
        
        public static string ErrorCannotRefreshToken {
            get {
                return ResourceManager.GetString("ErrorCannotRefreshToken", resourceCulture);
            }
        }
        
        public static string ErrorDXPServerManagerIsNotAvailable {
            get {
                return ResourceManager.GetString("ErrorDXPServerManagerIsNotAvailable", resourceCulture);
            }
        }
        
        public static string ErrorExchangeSynchronizerTokenTemplate {
            get {
                return ResourceManager.GetString("ErrorExchangeSynchronizerTokenTemplate", resourceCulture);
            }
        }
        
        public static string ErrorExchangeTokenTemplate {
            get {
                return ResourceManager.GetString("ErrorExchangeTokenTemplate", resourceCulture);
            }
        }
        
        public static string ErrorInvalidCredentials {
            get {
                return ResourceManager.GetString("ErrorInvalidCredentials", resourceCulture);
            }
        }
        
        public static string ErrorInvalidServerAddress {
            get {
                return ResourceManager.GetString("ErrorInvalidServerAddress", resourceCulture);
            }
        }
        
        public static string ErrorItarServiceAddressEmpty {
            get {
                return ResourceManager.GetString("ErrorItarServiceAddressEmpty", resourceCulture);
            }
        }
        
        public static string ErrorLoginTimeout {
            get {
                return ResourceManager.GetString("ErrorLoginTimeout", resourceCulture);
            }
        }
        
        public static string ErrorLogoutTemplate {
            get {
                return ResourceManager.GetString("ErrorLogoutTemplate", resourceCulture);
            }
        }
        
        public static string ErrorRefreshTokenEmpty {
            get {
                return ResourceManager.GetString("ErrorRefreshTokenEmpty", resourceCulture);
            }
        }
        
        public static string ErrorRefreshTokenTemplate {
            get {
                return ResourceManager.GetString("ErrorRefreshTokenTemplate", resourceCulture);
            }
        }
        
        public static string ErrorServerNotRespond {
            get {
                return ResourceManager.GetString("ErrorServerNotRespond", resourceCulture);
            }
        }
        
        public static string LabelPassword {
            get {
                return ResourceManager.GetString("LabelPassword", resourceCulture);
            }
        }
        
        public static string LabelServerAddress {
            get {
                return ResourceManager.GetString("LabelServerAddress", resourceCulture);
            }
        }
        
        public static string LabelUsename {
            get {
                return ResourceManager.GetString("LabelUsename", resourceCulture);
            }
        }
        
        public static string NotSeeingSignPage {
            get {
                return ResourceManager.GetString("NotSeeingSignPage", resourceCulture);
            }
        }
        
        public static string OptionAutoSighIn {
            get {
                return ResourceManager.GetString("OptionAutoSighIn", resourceCulture);
            }
        }
        
        public static string OptionWindowsLogin {
            get {
                return ResourceManager.GetString("OptionWindowsLogin", resourceCulture);
            }
        }
        
        public static string PleaseSignInWithBrowser {
            get {
                return ResourceManager.GetString("PleaseSignInWithBrowser", resourceCulture);
            }
        }
        
        public static string PleaseTryAgain {
            get {
                return ResourceManager.GetString("PleaseTryAgain", resourceCulture);
            }
        }
        
        public static string SignInAutomatically {
            get {
                return ResourceManager.GetString("SignInAutomatically", resourceCulture);
            }
        }
        
        public static string SignInErrorTemplate {
            get {
                return ResourceManager.GetString("SignInErrorTemplate", resourceCulture);
            }
        }
        
        public static string UseYourBrowser {
            get {
                return ResourceManager.GetString("UseYourBrowser", resourceCulture);
            }
        }
    }
}
