#pragma warning disable SA1649, SA1402, SA1649

namespace CSharpPlugin.PCBLoad.Legacy
{
	/// <summary>
	/// Values are passed by number across the boundary, so existing numbers must not change; append
	/// new entries before clidUnknown only by renumbering it deliberately.
	/// </summary>
	public enum MBAColorID
	{
		clidGizmoAxisX = 0,
		clidGizmoAxisY = 1,
		clidGizmoAxisZ = 2,
		clidSectionPlaneX = 3,
		clidSectionPlaneY = 4,
		clidSectionPlaneZ = 5,
		clidConnectionLines = 6,
		clidSelection = 7,
		clidViolation = 8,
		clidWorkspaceGradientFrom = 9,
		clidWorkspaceGradientTo = 10,
		clidDimensionLine = 11,
		clidDimensionText = 12,
		clidDimensionTextBackground = 13,
		clidRectAreaSelection = 14,
		clidRectTouchSelection = 15,
		clidSnapAxis = 16,
		clidHighlight = 17,
		clidHotPart = 18,
		clidUnknown = 19,
	}

	/// <summary>
	/// Numeric values identify serialized data kinds and must stay fixed.
	/// </summary>
	internal enum MBASerializationDataType
	{
		sdtSerializable = 0x0,
		sdtRefObject = 0x1,
		sdtValue = 0x2,
		sdtArray = 0x3,
		sdtString = 0x4,
	}

	/// <summary>
	/// Numbers are explicit and contiguous from zero; changing one alters what existing values
	/// mean.
	/// </summary>
	internal enum ViewerObjectType
	{
		oidUnknown = 0,
		oidNamedObject = 1,
		oidMesh = 2,
		oidSnapObject = 3,
		oidSnapPlane = 4,
		oidObject = 5,
		oidPartPCB = 6,
		oidPartMBA = 7,
		oidComponent = 8,
		oidFootprint = 9,
		oidBody3D = 10,
		oidBoard = 11,
		oidBoardLayer = 12,
		oidPartSTEP = 13,
		oidUni = 14,
		oidCopperPolyVertex = 15,
		oidPCBNet = 16,
		oidPCBNetClass = 17,
		oidConnection = 18,
		oidPhysicalConnection = 19,
		oidPin = 20,
		oidPinMapping = 21,
		oidPad = 22,
	}
}
