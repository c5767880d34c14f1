/*
 * Delegate that builds validation conclusions from an object, its pattern, the property validated
 * and the difference found between them.
 */
using System.Collections.Generic;
using Melnotro.ConstraintsManager.Comparison.Interfaces;
using Melnotro.ConstraintsManager.Validation.Interfaces;

namespace Melnotro.ConstraintsManager.Validation.Validators
{
    public delegate IEnumerable<IValidationConclusion> ConclusionFactory(object obj, object pattern, ValidationProperty property, IDifference difference);
}
