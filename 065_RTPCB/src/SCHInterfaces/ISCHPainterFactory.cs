using System.Runtime.InteropServices;
using RT_ClientServerInterface;
using RT_ProductFeatureInterfaces;
using Rt_Schematic;

namespace SCHInterfaces
{
    /// <summary>
    /// Makes the schematic painters (the painter part's PainterFactory, which the data model loads by
    /// name): the screen painter and the metafile painter, over the hot-spot factory, font manager,
    /// preferences, schematic features, wirer manager and client.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISCHPainterFactory
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        ISCHPainter CreatePainter([MarshalAs(UnmanagedType.Interface)] IHotSpotArrayFactory hotSpotArrayFactory, [MarshalAs(UnmanagedType.Interface)] ISch_FontManager fontManager,
            [MarshalAs(UnmanagedType.Interface)] IPreferences preferences, [MarshalAs(UnmanagedType.Interface)] ISchematicFeatures schematicFeatures,
            [MarshalAs(UnmanagedType.Interface)] IWirerManager wirerManager, [MarshalAs(UnmanagedType.Interface)] IClient client);

        [return: MarshalAs(UnmanagedType.Interface)]
        ISCHPainter CreateMetafilePainter([MarshalAs(UnmanagedType.Interface)] IHotSpotArrayFactory hotSpotArrayFactory, [MarshalAs(UnmanagedType.Interface)] ISch_FontManager fontManager,
            [MarshalAs(UnmanagedType.Interface)] IPreferences preferences, [MarshalAs(UnmanagedType.Interface)] ISchematicFeatures schematicFeatures,
            [MarshalAs(UnmanagedType.Interface)] IWirerManager wirerManager, [MarshalAs(UnmanagedType.Interface)] IClient client);
    }
}
