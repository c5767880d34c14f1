namespace Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1;

/// <summary>
/// An external data source's type as stored (SourceTypeDataConverter maps it to the model's).
/// </summary>
public enum SourceTypeData
{
    Local,
    Managed,
}
