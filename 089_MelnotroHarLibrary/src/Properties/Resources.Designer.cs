// The texts of the harness library document (its Resources.resx, written here from their names:
// the first commit holds neither the .resx nor its designer).
namespace Melnotro.Har.Library.Properties {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null) {
                    resourceMan = new System.Resources.ResourceManager("Melnotro.Har.Library.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Globalization.CultureInfo Culture { get; set; }

        internal static string DestinationLibraryString => ResourceManager.GetString("DestinationLibraryString", Culture);

        internal static string ServerDocumentFileDescriptionLibraryExt => ResourceManager.GetString("ServerDocumentFileDescriptionLibraryExt", Culture);
    }
}
