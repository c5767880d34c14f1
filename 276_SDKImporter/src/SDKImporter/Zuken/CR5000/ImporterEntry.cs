namespace SDKImporter.Zuken.CR5000
{
    /// <summary>
    /// The class the host creates by name to get this assembly's importer: the Zuken CR-5000
    /// importer with the preferences stored for it.
    /// </summary>
    public class ImporterEntry : IImporterEntry
    {
        public object CreateImporter(IClient client)
        {
            return new ImporterController_Zuken_CR5000(new ImporterOptions());
        }
    }
}
