namespace ComponentSync.Server.Resources {
    /// <summary>
    ///   The plug-in's texts, read from LocalizedStrings.resx.
    /// </summary>
    public class LocalizedStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal LocalizedStrings() {
        }
        
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ComponentSync.Server.Resources.LocalizedStrings", typeof(LocalizedStrings).Assembly);
                }
                return resourceMan;
            }
        }
        
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot load data for the table.
        /// </summary>
        public static string ComponentsPreview_CannotLoadDataForTable {
            get {
                return ResourceManager.GetString("ComponentsPreview_CannotLoadDataForTable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Component Type.
        /// </summary>
        public static string ComponentsPreview_ColumnHeader_ComponentType {
            get {
                return ResourceManager.GetString("ComponentsPreview_ColumnHeader_ComponentType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Folder.
        /// </summary>
        public static string ComponentsPreview_ColumnHeader_Folder {
            get {
                return ResourceManager.GetString("ComponentsPreview_ColumnHeader_Folder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot load data for '{0}' of data source '{1}'.
        /// </summary>
        public static string ComponentsPreview_Error_CannotLoadDataFor01 {
            get {
                return ResourceManager.GetString("ComponentsPreview_Error_CannotLoadDataFor01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The value cannot be read as the parameter's type.
        /// </summary>
        public static string ComponentsPreview_Error_InvalidParameterValue {
            get {
                return ResourceManager.GetString("ComponentsPreview_Error_InvalidParameterValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unexpected error while loading data.
        /// </summary>
        public static string ComponentsPreview_UnexpectedErrorWhileLoadingData {
            get {
                return ResourceManager.GetString("ComponentsPreview_UnexpectedErrorWhileLoadingData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot add data source.
        /// </summary>
        public static string DataSourcesEditor_Caption_CannotAddDataSource {
            get {
                return ResourceManager.GetString("DataSourcesEditor_Caption_CannotAddDataSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Databases.
        /// </summary>
        public static string DataSourcesEditor_DatabasesFolderDefaultName {
            get {
                return ResourceManager.GetString("DataSourcesEditor_DatabasesFolderDefaultName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error while adding data source '{0}': {1}.
        /// </summary>
        public static string DataSourcesEditor_ErrorWhileAddingDataSource01 {
            get {
                return ResourceManager.GetString("DataSourcesEditor_ErrorWhileAddingDataSource01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error while adding data source from connection string: {0}.
        /// </summary>
        public static string DataSourcesEditor_ErrorWhileAddingDataSourceFromConnectionString0 {
            get {
                return ResourceManager.GetString("DataSourcesEditor_ErrorWhileAddingDataSourceFromConnectionString0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The data source is already added to the configuration.
        /// </summary>
        public static string DataSourcesEditor_Error_DataSourceIsAlreadyAddedInConfiguration {
            get {
                return ResourceManager.GetString("DataSourcesEditor_Error_DataSourceIsAlreadyAddedInConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please select the folder with CSV files.
        /// </summary>
        public static string DatabaseConnectionWindow_Message_PleaseSelectFolderWithCsvFiles {
            get {
                return ResourceManager.GetString("DatabaseConnectionWindow_Message_PleaseSelectFolderWithCsvFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred while opening document '{0}'.
        /// </summary>
        public static string Error_AnErrorOccuredWhileOpeningDocument {
            get {
                return ResourceManager.GetString("Error_AnErrorOccuredWhileOpeningDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Access files (*.mdb;*.accdb)|*.mdb;*.accdb.
        /// </summary>
        public static string OpenFileDialog_Filter_Access {
            get {
                return ResourceManager.GetString("OpenFileDialog_Filter_Access", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Database libraries (*.DbLib)|*.DbLib.
        /// </summary>
        public static string OpenFileDialog_Filter_DbLib {
            get {
                return ResourceManager.GetString("OpenFileDialog_Filter_DbLib", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Excel files (*.xls;*.xlsx)|*.xls;*.xlsx.
        /// </summary>
        public static string OpenFileDialog_Filter_Excel {
            get {
                return ResourceManager.GetString("OpenFileDialog_Filter_Excel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Synchronization Schedule.
        /// </summary>
        public static string Scheduler_Caption {
            get {
                return ResourceManager.GetString("Scheduler_Caption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The destination server differs from the configuration's. Change the destination?.
        /// </summary>
        public static string Confirmation_ChangeDestination {
            get {
                return ResourceManager.GetString("Confirmation_ChangeDestination", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The configuration is scheduled more than once. Remove the schedules?.
        /// </summary>
        public static string Confirmation_RemoveMultipleSchedules {
            get {
                return ResourceManager.GetString("Confirmation_RemoveMultipleSchedules", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The configuration's schedule cannot be read. Remove it?.
        /// </summary>
        public static string Confirmation_RemoveIncompatibleSchedule {
            get {
                return ResourceManager.GetString("Confirmation_RemoveIncompatibleSchedule", resourceCulture);
            }
        }
    }
}
