namespace Melnotro.VariantManager.Contracts.DataModel.Enums
{
    /// <summary>
    /// Source of a group's components; Undefined is the default value of 0.
    /// </summary>
    public enum GroupKind
    {
        Undefined = 0,
        Schematic = 1,
        SheetSymbol = 2,
        ComponentClass = 3
    }
}
