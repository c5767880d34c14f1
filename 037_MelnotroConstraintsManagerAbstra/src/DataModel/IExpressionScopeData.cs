/*
 * Describes a named scope expression keyed by a Guid, with editable name and expression text and
 * read-only classification flags.
 */
using System;

namespace Melnotro.ConstraintsManager.Abstractions.DataModel
{
    public interface IExpressionScopeData
    {
        Guid Identity { get; }

        string Name { get; set; }
        bool IsUserDefined { get; }

        string Expression { get; set; }

        bool IsDefault { get; }
        bool IsContextDependent { get; }
        bool IsNamedExpression { get; }
    }
}
