namespace Melnotro.Requirements.UI.Properties {

    /// <summary>
    ///   The texts of the requirements panel, from Strings.resx (embedded as Melnotro.Requirements.UI.Properties.Strings).
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings {

        private static global::System.Resources.ResourceManager resourceMan;

        internal Strings() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Melnotro.Requirements.UI.Properties.Strings", typeof(Strings).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string AssignToPlaceholder {
            get { return ResourceManager.GetString("AssignToPlaceholder", Culture); }
        }

        internal static string UnlinkConfirmationFormat {
            get { return ResourceManager.GetString("UnlinkConfirmationFormat", Culture); }
        }
    }
}
