namespace Melnotro.VariantManager.Contracts.DataModel.Enums
{
    /// <summary>
    /// Text parameters hold free text; Entity parameters take a value from a set of available
    /// entities.
    /// </summary>
    public enum VariantParameterType
    {
        Text,
        Entity,

        // Other versions' names of the same types.
        String = Text,
        Standard = Text,
        Vault = Entity,

        // Another version's type that has none of the same meaning here: a part's own parameter.
        Part
    }
}
