namespace Melnotro.LayerStackManager.LayerSchema;

/// <summary>
/// Fixed identifiers for the standard layer types. Stored layer data and the id checks in
/// Extensions compare against these values, so they must not change. The mixed-case segment in the
/// prepreg id still parses to the same Guid, because Guid parsing ignores case.
/// </summary>
public static class StandardLayerSchemaTypes
{
    /// <summary>
    /// Filters out the CLAD layer type.
    /// </summary>
    public static readonly Guid FoilLayerTypeId = new Guid("{31E48829-E750-4C28-95E0-1A8313F0158E}");
    /// <summary>
    /// Filters out the PLANE layer type.
    /// </summary>
    public static readonly Guid PlaneLayerTypeId = new Guid("{F59FAB94-C5ED-467D-94CD-F60A323C5D5B}");
    /// <summary>
    /// Filters out the SIGN layer type.
    /// </summary>
    public static readonly Guid SignalLayerTypeId = new Guid("{F4ECCD87-2CFB-4F37-BE50-4F3A272B4D01}");
    /// <summary>
    /// Filters out the SURF layer type.
    /// </summary>
    public static readonly Guid SurfaceFinishLayerTypeId = new Guid("{B0827674-798C-4CF8-807C-8E6C2A11C145}");
    /// <summary>
    /// Filters out the ISOL layer type.
    /// </summary>
    public static readonly Guid IsolationLayerTypeId = new Guid("{92B02D5E-8D69-48A8-880E-AC4B77DB099D}");
    /// <summary>
    /// Filters out the CORE layer type.
    /// </summary>
    public static readonly Guid CoreLayerTypeId = new Guid("{136C62EF-1FA6-4897-AE71-7E797B632B92}");
    /// <summary>
    /// Filters out the PREG layer type.
    /// </summary>
    public static readonly Guid PrepregLayerTypeId = new Guid("{1A79611A-039D-4D40-a204-53C26C50F8B5}");
    /// <summary>
    /// Filters out the PLATING layer type.
    /// </summary>
    public static readonly Guid PlatingLayerTypeId = new Guid("{90B89AA0-A48A-45F4-82F5-B3ECA4EC8CCE}");
    /// <summary>
    /// Filters out the ADHESIVE layer type.
    /// </summary>
    public static readonly Guid AdhesiveLayerTypeId = new Guid("{448F9952-79BA-41D8-A8F4-4713EE7A3828}");
    /// <summary>
    /// Filters out the STIFFENER layer type.
    /// </summary>
    public static readonly Guid StiffenerLayerTypeId = new Guid("{9FD889FA-C97A-401C-A066-E5F746678381}");
    /// <summary>
    /// Filters out the MISC layer type.
    /// </summary>
    public static readonly Guid MiscLayerTypeId = new Guid("{786B5F28-F093-4084-BBA7-46E8F4F24F55}");
    /// <summary>
    /// Filters out the PAD MARKING layer type.
    /// </summary>
    public static readonly Guid MarkingLayerTypeId = new Guid("{886956F5-B2E9-4114-93F3-F69AF872BFFB}");
}
