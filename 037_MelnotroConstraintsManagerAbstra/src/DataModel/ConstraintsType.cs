namespace Melnotro.ConstraintsManager.Abstractions.DataModel
{
    /// <summary>
    /// A kind of constraint of a group: on classes of the group's objects or on single objects,
    /// with the order it is listed in.
    /// </summary>
    public class ConstraintsType
    {
        public ConstraintsType(string name, ConstraintsGroup constraintsGroup, bool isClass, int order)
        {
            Name = name;
            ConstraintsGroup = constraintsGroup;
            IsClass = isClass;
            Order = order;
        }

        public string Name { get; }
        public ConstraintsGroup ConstraintsGroup { get; }
        public bool IsClass { get; }
        public int Order { get; }

        public override string ToString() => Name;
    }
}
