namespace ConstraintsManager.UI.Properties {
    // Strings the rule values name and the other designer files do not hold.
    public partial class Resources {
        
        public static string ViewModel_Clearances_Table_Min {
            get {
                return ResourceManager.GetString("ViewModel_Clearances_Table_Min", resourceCulture);
            }
        }
        
        public static string ViewModel_ValidationError_Mil_0_200_MinClearance {
            get {
                return ResourceManager.GetString("ViewModel_ValidationError_Mil_0_200_MinClearance", resourceCulture);
            }
        }
    }
}
