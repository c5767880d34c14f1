namespace Melnotro.Designer.Personalization.Client {

    /// <summary>
    ///   The exception texts of the personalization client, from ExceptionStrings.resx (embedded as
    ///   Melnotro.Designer.Personalization.Client.ExceptionStrings).
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ExceptionStrings {

        private static global::System.Resources.ResourceManager resourceMan;

        internal ExceptionStrings() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Melnotro.Designer.Personalization.Client.ExceptionStrings", typeof(ExceptionStrings).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string IOError {
            get { return ResourceManager.GetString("IOError"); }
        }
    }
}
