namespace Melnotro.Designer.SystemDesign.LogicalObjects.Interfaces;

/// <summary>
/// An item of a logical document (every logical object).
/// </summary>
public interface ILogicalDocumentItem
{
}
