/*
 * Holds the layer-type identifier strings that ObjModelHelper compares against a layer's type
 * GUID, both to decide whether a layer is a plane layer and to choose its TCMP_LayerKind.
 */
namespace Melmedex.PCBObjectModel.Importer
{
    internal static class Consts
    {
        /// <summary>
        /// Every letter in these values is upper-case, and GetLayerKindFromGuid relies on that
        /// because it upper-cases the incoming GUID before its switch. The physical, bikini
        /// coverlay, mechanical and copper plating types have no case in that switch, so they map
        /// to Unknown.
        /// </summary>
        public const string PhysicalLayerTypeId = "{DAA9ECCC-0064-462D-854E-0B9E829EF563}";
        public const string DielectricLayerTypeId = "{56EB1CA5-014A-4387-A43E-1485F44F081E}";
        public const string OverlayLayerTypeId = "{C7EF040E-8D00-490B-B00C-A7E7823FF174}";
        public const string SolderMaskLayerTypeId = "{7B384237-13D8-4318-8BCB-ACCD8D9A51E7}";
        public const string BikiniCoverlayLayerTypeId = "{8DE65238-89ED-47C5-BBF8-0F6F02D1899C}";
        public const string PasteMaskTypeId = "{E6A36257-B90F-45E5-9F8D-A213ECDB687C}";
        public const string MechanicalTypeId = "{7A47E6B3-B591-41F7-A27B-8C6B0477E458}";
        public const string FoilLayerTypeId = "{31E48829-E750-4C28-95E0-1A8313F0158E}";
        public const string PlaneLayerTypeId = "{F59FAB94-C5ED-467D-94CD-F60A323C5D5B}";
        public const string SignalLayerTypeId = "{F4ECCD87-2CFB-4F37-BE50-4F3A272B4D01}";
        public const string CopperPlatingLayerTypeId = "{B0827674-798C-4CF8-807C-8E6C2A11C145}";
        public const string IsolationLayerTypeId = "{92B02D5E-8D69-48A8-880E-AC4B77DB099D}";
        public const string CoreLayerTypeId = "{136C62EF-1FA6-4897-AE71-7E797B632B92}";
        public const string PrepregLayerTypeId = "{1A79611A-039D-4D40-A204-53C26C50F8B5}";
    }
}
