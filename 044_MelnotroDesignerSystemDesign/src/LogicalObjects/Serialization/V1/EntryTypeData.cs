namespace Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1;

/// <summary>
/// An entry's type as stored (EntryTypeDataConverter maps it to the host's entry type).
/// </summary>
public enum EntryTypeData
{
    Male,
    Female,
}
