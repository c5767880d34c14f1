namespace Rt_Schematic;
/// <summary>
/// Host enumeration: how the document's polygon choosing runs (the lasso selection draws it freely).
/// </summary>
public enum TChoosePolygonMode
{
	ePolygonChoosingMode_Free
}
