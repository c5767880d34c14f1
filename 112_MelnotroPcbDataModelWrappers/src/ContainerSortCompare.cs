namespace Melnotro.Pcb.DataModel.Wrappers;

/// <summary>
/// Function compares two contained objects, a Key1 and a Key2, and returns a value. If Key1 is determined to be the 'lesser', then the return value is negative. If Key1 is determined to be the 'greater', then the return value is positive. If the comparison determines that the two keys are equal, return value is zero.
/// </summary>
/// <param name="key1">First key in compare</param>
/// <param name="key2">Second key in compare</param>
public delegate int ContainerSortCompare(ContainedObject key1, ContainedObject key2);
