namespace Melnotro.LayerStackManager.LayerSchema;


/// <summary>
/// Defines the layer types used primarily for printed electronics.
/// </summary>
public static class PELayerSchemaTypes
{
    /// <summary>
    /// Filters out the base printed electronics layer type.
    /// </summary>
    public static readonly Guid PELayerTypeId = new Guid("{8053A284-8886-43E8-BAA0-5AA1D8DE97D1}");
    /// <summary>
    /// Filters out the printed electronics conductive layer type.
    /// </summary>
    public static readonly Guid PEConductiveLayerTypeId = new Guid("{C558FE3F-D914-4761-9D82-A12591CEB133}");
    /// <summary>
    /// Filters out the printed electronics non-conductive layer type.
    /// </summary>
    public static readonly Guid PENonConductiveLayerTypeId = new Guid("{18BE3C27-BFEB-4BBA-8E9A-DF4CAEEE1731}");

    /// <summary>
    /// Filters out isolation layer types used in the printed electronics dielectric stack.
    /// </summary>
    public static readonly Guid PEIsolationLayerTypeId = new Guid("{8590CC63-42D8-48CB-8307-72991910BCC9}");
    /// <summary>
    /// Filters out core layer types in the printed electronics dielectric stack.
    /// </summary>
    public static readonly Guid PECoreLayerTypeId = new Guid("{E9A93AD8-17EE-438C-A1B6-92A3995DFDA8}");
    /// <summary>
    /// Filters out prepreg layer types used in the printed electronics dielectric stack.
    /// </summary>
    public static readonly Guid PEPrepregLayerTypeId = new Guid("{743DE2F9-2902-4E35-B39C-BACD385F87DD}");
}
