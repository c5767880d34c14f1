namespace Melnotro.ConstraintsManager.Abstractions.Integrations.IppIntegrations
{
    /// <summary>
    /// Unknown is zero, so a default value means no entity type.
    /// </summary>
    public enum ObjectType
    {
        Unknown = 0,
        Design,
        Constraint,
        Advanced,
        Column,
        GroupColumn,
        CustomExpression,
        Validation
    }
}
