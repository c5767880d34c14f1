/*
 * Marks whether a path is added as a subject or as a clip operand.
 */
namespace ClipperLib;

public enum PolyType
{
	ptSubject,
	ptClip
}
