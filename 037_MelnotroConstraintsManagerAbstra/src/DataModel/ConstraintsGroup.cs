namespace Melnotro.ConstraintsManager.Abstractions.DataModel
{
    /// <summary>
    /// A group of constraints in the design view: the scope group kind and its label.
    /// </summary>
    public struct ConstraintsGroup
    {
        public ConstraintsGroup(ScopeGroupType classType, string displayName)
        {
            ClassType = classType;
            DisplayName = displayName;
        }

        public ScopeGroupType ClassType { get; }
        public string DisplayName { get; }

        public override string ToString() => DisplayName;
    }
}
