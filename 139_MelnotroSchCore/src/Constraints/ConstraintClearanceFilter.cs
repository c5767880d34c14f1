/*
 * A named filter expression: the parameterless constructor sets both fields to empty strings,
 * Clone copies through the private constructor, and the two DTO methods convert to and from
 * Dto.ConstraintClearanceFilter. Unlike Constraint it carries no identifier, so a DTO round trip
 * carries only Name and Expression.
 */
using Melnotro.Sch.Core.Constraints.Interfaces;

namespace Melnotro.Sch.Core.Constraints
{
    public class ConstraintClearanceFilter : IConstraintClearanceFilter
    {
        public string Name { get; set; }

        public string Expression { get; set; }

        public ConstraintClearanceFilter() : this(string.Empty, string.Empty)
        {
            
        }

        public ConstraintClearanceFilter(string name, string expression)
        {
            Name = name;
            Expression = expression;
        }

        private ConstraintClearanceFilter(ConstraintClearanceFilter constraintClearanceFilter)
        {
            Name = constraintClearanceFilter.Name;
            Expression = constraintClearanceFilter.Expression;
        }

        public ConstraintClearanceFilter Clone()
        {
            return new ConstraintClearanceFilter(this);
        }

        public static ConstraintClearanceFilter CreateFromDto(Dto.ConstraintClearanceFilter filter)
        {
            // Whatever the DTO holds, including null, is assigned unchanged.
            return new ConstraintClearanceFilter(filter.Name, filter.Expression);
        }

        public Dto.ConstraintClearanceFilter CreateDtoInstance()
        {
            return new Dto.ConstraintClearanceFilter
            {
                Name = Name,
                Expression = Expression,
            };
        }
    }
}
