/*
 * A two-object conclusion that also carries a ScopesPair, a small holder of two scope strings
 * whose ToString joins them for display.
 */
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Validation.Interfaces;

namespace Melnotro.ConstraintsManager.Validation.ValidationResults
{
    public class SameScopedObjectsConclusion : MirroredConclusion
    {
        public SameScopedObjectsConclusion(ConclusionKind kind, object object1, object object2, string description, ValidationKind validationKind, ScopesPair scopes)
            : base(kind, object1, object2, description, validationKind)
        {
            Scopes = scopes;
        }

        public ScopesPair Scopes { get; }
    }
    
    public class ScopesPair
    {
        public ScopesPair(string firstScope, string secondScope)
        {
            FirstScope = firstScope;
            SecondScope = secondScope;
        }

        public string FirstScope { get; }
        public string SecondScope { get; }

        /// <summary>
        /// Joins the two scopes with a newline: ("A", "B") gives "A\nB" and ("A", null) gives "A".
        /// A null first scope becomes empty, so (null, "B") gives "\nB".
        /// </summary>
        public override string ToString()
        {
            string result = FirstScope ?? string.Empty;
            if (!string.IsNullOrEmpty(SecondScope))
            {
                result += "\n" + SecondScope; 
            }

            return result;
        }
    }
}
