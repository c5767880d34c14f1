/*
 * Holds the name and expression of one clearance filter, fixed at construction. It can delete the
 * filter from the constraints data by name once ShouldBeRemoved has been set.
 */
using Melnotro.Sch.Core.Constraints.Interfaces;
using Melnotro.Sch.DataModel.RT_SchConstraintsManager;
using RT_SchConstraintsManager;

namespace Melnotro.Sch.Compilation.Adapters.Constraints
{
    public class ConstraintClearanceFilterAdapter : ISchClearanceFilter
    {
        private readonly IConstraintsDataEditor constraintsDataEditor;

        public string Name { get; }

        public string Expression { get; }

        public bool ShouldBeRemoved { get; set; }

        public string GetName()
        {
            return Name;
        }

        public string GetExpression()
        {
            return Expression;
        }

        public ConstraintClearanceFilterAdapter(string name, string expression, IConstraintsDataEditor constraintsDataEditor)
        {
            Name = name;
            Expression = expression;
            this.constraintsDataEditor = constraintsDataEditor;
        }

        /// <summary>
        /// Does nothing unless the flag is set; removal addresses the filter by Name only, and the
        /// flag stays set afterwards.
        /// </summary>
        public void RemoveFilterIfMarked()
        {
            if (!ShouldBeRemoved)
            {
                return;
            }

            constraintsDataEditor.RemoveClearanceFilter(Name);
        }
    }
}
