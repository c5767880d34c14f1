/*
 * Holds a named scope expression with a Guid identity and user-defined, default and
 * context-dependent flags; the shorter constructors generate a new Guid and forward to the full
 * one.
 */
namespace Melnotro.ConstraintsManager.Implementation.Scopes
{
    using Abstractions.DataModel;
    using System;

    public class ExpressionScopeData : IExpressionScopeData
    {
        public ExpressionScopeData(Guid identity, string name, string expression, bool isUserDefined, bool isDefault = false, bool isContextDependent = false)
        {
            this.Identity = identity;
            this.Name = name;
            this.IsUserDefined = isUserDefined;
            this.Expression = expression;
            this.IsDefault = isDefault;
            this.IsContextDependent = isContextDependent;
        }

        /// <summary>
        /// Each call makes a new Guid, so two instances built from equal arguments still differ in
        /// Identity.
        /// </summary>
        public ExpressionScopeData(string name, string expression, bool isUserDefined = true, bool isDefault = false, bool isContextDependent = false)
            : this(Guid.NewGuid(), name, expression, isUserDefined, isDefault, isContextDependent)
        {
        }

        /// <summary>
        /// The expression text doubles as the name, and the scope is marked as not user-defined,
        /// not default and not context-dependent.
        /// </summary>
        public ExpressionScopeData(string expression)
            : this(Guid.NewGuid(), expression, expression, false, false, false)
        {
        }

        public Guid Identity { get; }
        public string Name { get; set; }
        public bool IsUserDefined { get; set; }
        public string Expression { get; set; }
        public bool IsDefault { get; }
        public bool IsContextDependent { get; }
        public bool IsNamedExpression { get; set; }

        public override string ToString() => this.Name;
    }
}
