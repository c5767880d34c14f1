/*
 * Fixed GUIDs that identify the base layer types. The Guid predicates in Extensions compare ids
 * against the SolderMask, Overlay and BikiniCoverlay constants, and the printed-electronics
 * compatibility set includes SolderMask and Overlay. Being static readonly, each value is created
 * once, when the class is first used, and cannot be reassigned.
 */
namespace Melnotro.LayerStackManager.LayerSchema;

public static class BaseLayerSchemaTypes
{
    public static readonly Guid AbstractLayerTypeId = new Guid("{5EE2359D-AD77-4DAD-BD77-5A2334695235}");
    public static readonly Guid UnknownLayerTypeId = new Guid("{4AF561F4-6919-43D8-942A-D3579B371C26}");
    public static readonly Guid PhysicalLayerTypeId = new Guid("{DAA9ECCC-0064-462D-854E-0B9E829EF563}");
    public static readonly Guid DielectricLayerTypeId = new Guid("{56EB1CA5-014A-4387-A43E-1485F44F081E}");
    public static readonly Guid OverlayLayerTypeId = new Guid("{C7EF040E-8D00-490B-B00C-A7E7823FF174}");
    public static readonly Guid SolderMaskLayerTypeId = new Guid("{7B384237-13D8-4318-8BCB-ACCD8D9A51E7}");
    public static readonly Guid BikiniCoverlayLayerTypeId = new Guid("{8DE65238-89ED-47C5-BBF8-0F6F02D1899C}");
    public static readonly Guid PasteMaskTypeId = new Guid("{E6A36257-B90F-45E5-9F8D-A213ECDB687C}");
    public static readonly Guid MechanicalTypeId = new Guid("{7A47E6B3-B591-41F7-A27B-8C6B0477E458}");
}
