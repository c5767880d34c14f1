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
        ComponentClass = 3,

        // Other versions' names of the same kinds.
        Document = Schematic,
        SchematicSheetSymbol = SheetSymbol,
        NetClass = ComponentClass,

        // Other versions' kinds that have none of the same meaning here.
        Channel = 4,
        Parameter = 5
    }
}
