namespace SDKImporter.KiCad
{
    /// <summary>
    /// The class the host creates by name to get this assembly's importer: the KiCad importer with
    /// the preferences stored for it.
    /// </summary>
    public class ImporterEntry : IImporterEntry
    {
        public object CreateImporter(IClient client)
        {
            return new ImporterController_KiCad(new ImporterOptions());
        }
    }
}
