namespace Melnotro.DesignReuse.UI.Old.Properties {
    /// <summary>
    /// The texts of the older design reuse panel's items, sorting and snippet dialog (Strings.resx,
    /// made from their names).
    /// </summary>
    public class Strings {
        private static global::System.Resources.ResourceManager resourceMan;

        internal Strings() {
        }

        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Melnotro.DesignReuse.UI.Old.Properties.Strings", typeof(Strings).Assembly);
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture { get; set; }

        public static string CreateBy => ResourceManager.GetString("CreateBy", Culture);

        public static string DesignElemetsDescription => ResourceManager.GetString("DesignElemetsDescription", Culture);

        public static string PCBDescription => ResourceManager.GetString("PCBDescription", Culture);

        public static string SchematicDescription => ResourceManager.GetString("SchematicDescription", Culture);

        public static string SnippetExists => ResourceManager.GetString("SnippetExists", Culture);

        public static string SnippetInvalidName => ResourceManager.GetString("SnippetInvalidName", Culture);

        public static string SortNameAsc => ResourceManager.GetString("SortNameAsc", Culture);

        public static string SortNameDsc => ResourceManager.GetString("SortNameDsc", Culture);

        public static string SortPublishDateAsc => ResourceManager.GetString("SortPublishDateAsc", Culture);

        public static string SortPublishDateDsc => ResourceManager.GetString("SortPublishDateDsc", Culture);

        public static string TargetFolderError => ResourceManager.GetString("TargetFolderError", Culture);
    }
}
