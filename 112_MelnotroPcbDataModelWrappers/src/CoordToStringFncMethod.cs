namespace Melnotro.Pcb.DataModel.Wrappers;

/// <summary>
/// Function to convert an internal coordinate to a string representation of the coordinate. This function can be used to generate consistent styling when presenting coordinate based values.
/// </summary>
public delegate string CoordToStringFncMethod(int aCoord);
