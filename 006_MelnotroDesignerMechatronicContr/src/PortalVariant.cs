namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>Which portal the designer uses; kept in the registry as a number.</summary>
    public enum PortalVariant
    {
        Global = 0,
        Local = 1,
    }
}
