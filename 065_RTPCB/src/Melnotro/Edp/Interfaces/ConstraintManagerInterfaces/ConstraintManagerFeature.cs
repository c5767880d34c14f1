namespace Melnotro.Edp.Interfaces.ConstraintManagerInterfaces
{
    /// <summary>
    /// A feature of the constraint manager's constraint sets that older file versions lack: sets
    /// defined for custom layer stacks, and the groups of constraints. 138 names the same features
    /// CustomStackup and Group.
    /// </summary>
    public enum ConstraintManagerFeature
    {
        CustomLayerStack,
        Constraints,
        CustomStackup = CustomLayerStack,
        Group = Constraints,
    }
}
