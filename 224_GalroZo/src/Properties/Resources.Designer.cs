namespace GalroZo.Properties {

    /// <summary>
    ///   The texts of this add-in, from Resources.resx (embedded as GalroZo.Properties.Resources).
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("GalroZo.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string SourceProductName {
            get { return ResourceManager.GetString("SourceProductName", resourceCulture); }
        }

        internal static string DefaultVariant {
            get { return ResourceManager.GetString("DefaultVariant", resourceCulture); }
        }
    }
}
