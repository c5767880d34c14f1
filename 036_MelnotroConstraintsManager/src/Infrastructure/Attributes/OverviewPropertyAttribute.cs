using System;

namespace Melnotro.ConstraintsManager.Infrastructure.Attributes
{
    /// <summary>
    /// Marks a rule property shown in the rule overview, under its title and in its order (given as
    /// the second argument, customOrder, sortOrder or Order).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class OverviewPropertyAttribute : Attribute
    {
        public OverviewPropertyAttribute(string title, int customOrder = 0, int sortOrder = 0)
        {
            Title = title;
            Order = sortOrder != 0 ? sortOrder : customOrder;
        }

        public string Title { get; }
        public int Order { get; set; }
    }
}
