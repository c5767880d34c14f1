/*
 * Pairs a layer with a tile index in sequential layout, so native code sees the fields in that
 * order.
 */
namespace MergeInterfaces;

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 8)]
public struct TLayerTileIndex
{
	public Basic.TV7_Layer Layer;
	public TTileIndex TileIndex;
}
