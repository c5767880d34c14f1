namespace Melnotro.Designer.SystemDesign.LogicalObjects.Interfaces;

/// <summary>
/// An owner whose designator prefixes the designators of its entries and pins.
/// </summary>
public interface IDesignatorOwner
{
    string Designator { get; }
}
