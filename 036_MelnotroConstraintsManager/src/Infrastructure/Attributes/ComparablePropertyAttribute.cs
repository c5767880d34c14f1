using System;

namespace Melnotro.ConstraintsManager.Infrastructure.Attributes
{
    /// <summary>
    /// Marks a rule property that the comparison service compares when no comparator is registered
    /// for the rule's type; the name, when given, is the property it stands for.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ComparablePropertyAttribute : Attribute
    {
        public ComparablePropertyAttribute(string name = null)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
