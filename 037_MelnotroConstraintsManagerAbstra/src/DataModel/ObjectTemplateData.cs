namespace Melnotro.ConstraintsManager.Abstractions.DataModel
{
    /// <summary>
    /// An object template of the board (a via template), with the library it comes from.
    /// </summary>
    public class ObjectTemplateData
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Source { get; set; }
    }
}
