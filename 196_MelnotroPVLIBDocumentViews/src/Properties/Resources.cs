using System.Globalization;
using System.Resources;

namespace Melnotro.PVLIB.DocumentViews.Properties
{
    /// <summary>
    /// The pad and via library view's texts (Resources.resx; the first commit held neither it nor
    /// its designer class, so the text is a plain one made from its name).
    /// </summary>
    public class Resources
    {
        private static ResourceManager resourceManager;

        public static ResourceManager ResourceManager => resourceManager ??= new ResourceManager("Melnotro.PVLIB.DocumentViews.Properties.Resources", typeof(Resources).Assembly);

        public static CultureInfo Culture { get; set; }

        private static string Get(string name) => ResourceManager.GetString(name, Culture);

        public static string PanelCaption_PadViaLibrary => Get(nameof(PanelCaption_PadViaLibrary));
    }
}
