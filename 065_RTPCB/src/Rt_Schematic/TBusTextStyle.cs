namespace Rt_Schematic;
/// <summary>
/// How a bus name is shown: in full or as its prefix only.
/// </summary>
public enum TBusTextStyle
{
	eBusTextStyle_Full = 0,
	eBusTextStyle_Prefix = 1
}
