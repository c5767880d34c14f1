namespace Melnotro.DesignReuse.UI.Old.Properties {
    /// <summary>
    /// The texts of the older design reuse panel (Resources.resx, made from their names).
    /// </summary>
    public class Resources {
        private static global::System.Resources.ResourceManager resourceMan;

        internal Resources() {
        }

        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Melnotro.DesignReuse.UI.Old.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture { get; set; }

        public static string PlaceAsBlockText => ResourceManager.GetString("PlaceAsBlockText", Culture);

        public static string PlaceText => ResourceManager.GetString("PlaceText", Culture);
    }
}
