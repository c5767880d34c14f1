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
        Validation,

        // Another version's names that 038 reads: aliases of the kinds they name, and kinds this enum lacked.
        ConstraintSet,
        RuleColumn = Column,
        RuleColumnGroup = GroupColumn
    }
}
