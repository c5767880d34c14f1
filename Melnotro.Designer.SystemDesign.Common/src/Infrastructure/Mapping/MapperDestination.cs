namespace Melnotro.Designer.SystemDesign.Infrastructure.Mapping
{
    /// <summary>
    /// What a mapper is for; each destination has its own mapping configuration.
    /// </summary>
    public enum MapperDestination
    {
        Serialization,
        SerializationObjects,
        Dialogs,
        SheetData,
        Templates,
        SchematicPrimitiveDefaults,
        ViewModel,
    }
}
