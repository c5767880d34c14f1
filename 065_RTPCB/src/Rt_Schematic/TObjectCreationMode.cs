namespace Rt_Schematic;
/// <summary>
/// Describes the values for the TObjectCreationMode type.
/// </summary>
/// <remarks>
/// eCreate_Default indicates that the object will be used as a template for newly created item
/// eCreate_GlobalCopy indicates that the object will be used to drive a change for all similar items
/// </remarks>
public enum TObjectCreationMode
{
	/// <summary>
	/// The object acts as a template for newly created items.
	/// </summary>
	eCreate_Default = 0,
	/// <summary>
	/// The object drives a change on all similar items rather than on a single one.
	/// </summary>
	eCreate_GlobalCopy = 1
}
/// <summary>
/// Defines the first and last values of a enum.
/// </summary>
public static class TObjectCreationModeConsts {
	/// <summary>
	/// Range bounds for validating a creation mode. Only the values 0 and 1 exist.
	/// </summary>
	public const TObjectCreationMode First = TObjectCreationMode.eCreate_Default;
	public const TObjectCreationMode Last = TObjectCreationMode.eCreate_GlobalCopy;
}
