namespace Melnotro.Sch.Base.Project
{
    /// <summary>
    /// The kind of section of a project file a reader is in: a document, a device sheet, a device
    /// sheets folder, the library update options, a project variant, or any other section of the
    /// project. Another version's names of the same sections stand as aliases.
    /// </summary>
    public enum ProjectFileState
    {
        ProjectSection,
        Documents,
        DeviceSheets,
        DeviceSheetsFolders,
        LibraryUpdates,
        ProjectVariants,
        Document = Documents,
    }
}
