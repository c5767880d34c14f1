namespace Rt_Schematic;

/// <summary>
/// The robot messages sent around a document's file load: the display data is removed before the
/// file is read and set again after it (the schematic data model's snippet load sends the same two
/// numbers around its sheet file).
/// </summary>
public enum TRobotModifyMessages : ushort
{
	rmRemoveDisplayData = 13,
	rmSetDisplayData = 14
}
