namespace Plugins.RevisionAspects.Previews.Wpf.Properties
{
    /// <summary>
    /// The previews' texts. Their resource file is not in the tree: the texts are made from their names
    /// (those with placeholders from the arguments their callers give).
    /// </summary>
    internal static class Resources
    {
        public static string GridColumn_Comment => "Comment";
        public static string GridColumn_DataSource => "Data Source";
        public static string GridColumn_Description => "Description";
        public static string GridColumn_Item => "Item";
        public static string GridColumn_Items => "Items";
        public static string GridColumn_OutputDescription => "Output Description";
        public static string GridColumn_ReleaseDate => "Release Date";
        public static string GridColumn_Revision => "Revision";
        public static string GridColumn_RevisionModels => "Revision Models";
        public static string GridColumn_State => "State";
        public static string GridColumn_Vault => "Vault";

        public static string Menu_DownloadAllDocuments => "Download All Documents";
        public static string Menu_DownloadDesignSnapshot => "Download Design Snapshot";
        public static string Menu_DownloadReleasedDocument => "Download Released Document";
        public static string Menu_PublishAllDocumentsTo => "Publish All Documents To";
        public static string Menu_PublishDesignSnapshotTo => "Publish Design Snapshot To";
        public static string Menu_PublishReleasedDocumentsTo => "Publish Released Documents To";
        /// <summary>{0}: the document's name.</summary>
        public static string Menu_ViewItem => "View {0}";

        public static string Message_ModelPreviewNotAvailable => "The model preview is not available.";
        public static string Message_NoAvailableParameters => "No parameters are available.";
        public static string Message_RetrievingSimModel => "Retrieving the simulation model...";
        public static string Message_SimModelNotAvailable => "The simulation model is not available.";

        public static string NoSummaryStringRetrievingHWPart => "No models.";
        public static string SummaryStringRetrievingHWPart => "Retrieving the part's models...";
        public static string NoSummaryStringRetrievingOutputJob => "No outputs.";
        public static string RetrievingSummaryStringOutputJob => "Retrieving the output job...";

        /// <summary>{0}: how many outputers are active.</summary>
        public static string Text_ActiveOutputers => "{0} active outputers";
        /// <summary>{0}: how many items the BOM links; {1}: how many kinds.</summary>
        public static string Text_BOMItemsDifferentTypes => "BOM: {0} items of {1} types";
        /// <summary>{0}: how many child items; {1}: how many kinds.</summary>
        public static string Text_ChildItemsDifferentTypes => "{0} child items of {1} types";
        public static string Text_ChildItemsNotFound => "No child items found";
        public static string Text_Design => "Design";
        public static string Text_DesignSnapshots => "Design Snapshots";
        public static string Text_NoDataToDisplay => "No data to display";
        public static string Text_NoDocumentsToPreview => "No documents to preview";
        public static string Text_NoFilesInDesign => "There are no files in the design.";
        public static string Text_PartModels => "Part models";
        public static string Text_Preview => "Preview";
        public static string Text_ReleasedDocuments => "Released Documents";
        public static string Text_RetrievingSchematicInformation => "Retrieving the schematic information...";
        public static string Text_RevisionHasNoModel => "The revision has no model.";
        /// <summary>{0}: the revision; {1}: its models by kind.</summary>
        public static string Text_RevisionUses => "{0} uses {1}";
        public static string Text_SchematicInformationNotAvailable => "The schematic information is not available.";
        public static string Text_ThereAre => "There are";
        public static string Text_ThereIs => "There is";
        /// <summary>{0}: there is/are; {1}: how many design documents; {2}: the revision.</summary>
        public static string Text_ThereAreDesignDocs => "{0} {1} design documents in {2}.";
        /// <summary>{0}: there is/are; {1}: released, {2}: design documents; {3}: the revision.</summary>
        public static string Text_ThereAreReleasedAndDesignDocs => "{0} {1} released and {2} design documents in {3}.";
        /// <summary>{0}: there is/are; {1}: how many released documents; {2}: the revision.</summary>
        public static string Text_ThereAreReleasedDocs => "{0} {1} released documents in {2}.";
        public static string Text_ViewDetails => "View Details";
        public static string Text_ViewParameters => "View Parameters";
        public static string Text_and => "and";
    }
}
