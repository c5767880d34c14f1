namespace PatternsGen.Classes.Providers;

/// <summary>
///     Base class for capturing all layers.
/// </summary>
internal class BaseLayerProvider : AbstractLayerProvider
{
    protected ProgramData Data
    {
        get;
    }

    public BaseLayerProvider(ProgramData data)
    {
        // Stored once; layer queries go through this shared program data.
        Data = data;
    }
}
