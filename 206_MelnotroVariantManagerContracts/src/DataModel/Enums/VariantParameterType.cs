namespace Melnotro.VariantManager.Contracts.DataModel.Enums
{
    /// <summary>
    /// Text parameters hold free text; Entity parameters take a value from a set of available
    /// entities.
    /// </summary>
    public enum VariantParameterType
    {
        Text,
        Entity
    }
}
