namespace LibraryMigrator.Engine.ModelManager.Types
{
    /// <summary>
    /// An implementation a symbol carries (its model name, kind code such as "SIM", and the model's data).
    /// </summary>
    public class ModelImplementation
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public object Data { get; set; }
    }
}
