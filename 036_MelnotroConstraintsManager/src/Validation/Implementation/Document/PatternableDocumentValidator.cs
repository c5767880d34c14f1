/*
 * Base for validators that compare an object against a pattern object. At construction it calls
 * the subclass's CreateValidators and indexes each returned PatternableValidator by
 * VerifiableType. ValidateWithPattern selects the validators whose verifiable type matches the
 * object's runtime type and whose pattern type matches the pattern's runtime type, then
 * concatenates their conclusions. CreateValidators runs from this base constructor, before the
 * derived constructor body, so overrides must not depend on state that body sets.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Validation.Interfaces;
using Melnotro.ConstraintsManager.Validation.Validators;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.ConstraintsManager.Validation.Implementation.Document;

public abstract class PatternableDocumentValidator : DocumentValidator
{
    protected abstract IEnumerable<PatternableValidator> CreateValidators();

    /// <summary>
    /// Several validators may share one type; the list keeps registration order, which is also the
    /// order of their conclusions.
    /// </summary>
    private readonly Dictionary<Type, List<PatternableValidator>> patternableValidators = new();

    public PatternableDocumentValidator(IConstraintDocument document) 
        : base(document)
    {
        RegisterInternalValidators();
    }

    private void RegisterInternalValidators()
    {
        foreach (var validator in CreateValidators())
        {
            RegisterValidator(validator);
        }
    }

    private void RegisterValidator(PatternableValidator validator)
    {
        var t = validator.VerifiableType;
        if (!patternableValidators.TryGetValue(t, out var list))
        {
            list = new List<PatternableValidator>();
            patternableValidators.Add(t, list);
        }

        list.Add(validator);
    }

    protected IEnumerable<IValidationConclusion> ValidateWithPattern(
        object obj, object pattern, out int involvedValidators, ConclusionFactory conclusionFactory = null)
    {
        // Lookup is by exact runtime type, so a subtype of a registered type finds nothing and
        // yields an empty result with a count of 0.
        var type = obj.GetType();
        if (!patternableValidators.TryGetValue(type, out var validators))
        {
            involvedValidators = 0;
            return Enumerable.Empty<IValidationConclusion>();
        }

        var patternType = pattern.GetType();
        // ToArray fixes the count before the lazy SelectMany, whose validators run only when the
        // result is enumerated.
        var appropriatedValidators = validators.Where(v => v.PatternType == patternType).ToArray();
        involvedValidators = appropriatedValidators.Length;
        return appropriatedValidators.SelectMany(v => v.Validate(obj, pattern, conclusionFactory));
    }

    protected IEnumerable<IValidationConclusion> ValidateWithPattern(
        object obj, object pattern, ConclusionFactory conclusionFactory = null)
    {
        return ValidateWithPattern(obj, pattern, out _, conclusionFactory);
    }
}
