/*
 * Runs a fixed list of validators over one constraint document and publishes the result as a
 * ValidationBrief, both to event subscribers and to registered outputers. Full validation resets
 * the shared cache and runs every enabled validator. Rule and constraint validation run only
 * enabled validators that implement the matching interface and have the requested kind, then
 * splice their conclusions into the existing brief. Each public operation brackets its outputer
 * calls with BeginUpdate and EndUpdate, and EndUpdate sits in a finally block so it runs even when
 * a validator throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Validation.Implementation.Document;
using Melnotro.ConstraintsManager.Validation.Interfaces;

namespace Melnotro.ConstraintsManager.Validation.Implementation
{
    public class ValidationService : IValidationService
    {
        private readonly IConstraintDocument document;
        private readonly IExpressionSyntaxChecker expressionChecker;
        private ValidationBrief documentValidationResults;
        private readonly List<IValidator> validators = new List<IValidator>();
        /// <summary>
        /// Shared by SameObjectWithDifferentValuesValidator and DuplicateRulesValidator and cleared
        /// at the start of each full validation.
        /// </summary>
        private readonly CachesProvider cachesProvider = new CachesProvider();
        private readonly List<IValidationConclusionOutputer> outputers = new List<IValidationConclusionOutputer>();

        public ValidationService(IConstraintDocument document, IExpressionSyntaxChecker expressionChecker)
        {
            this.document = document;
            this.expressionChecker = expressionChecker;
            // The registration order is the order in which Run visits validators, and so the order
            // of conclusions in a full brief.
            RegisterValidators();
        }

        private void RegisterValidators()
        {
            validators.Add(new ManufacturingConstraintProfilesValidator(document));
            validators.Add(new SameObjectWithDifferentValuesValidator(document, cachesProvider));
            validators.Add(new OverlappingClassMembersValidator(document));
            validators.Add(new ScopeExpressionSyntaxValidator(document, expressionChecker));
            validators.Add(new DuplicateRulesValidator(document, cachesProvider));
            validators.Add(new DeadRulesValidator(document, expressionChecker));
            validators.Add(new RuleValueErrorsValidator(document));
            validators.Add(new RuleValueWarningsValidator(document));
        }

        public ValidationBrief DocumentValidationResults
        {
            get { return documentValidationResults; }
            // Raises the event with the document as sender. In-place changes to the brief skip
            // this setter, so those methods raise the event themselves.
            private set
            {
                documentValidationResults = value;

                var handler = OnDocumentValidationResultsChanged;
                if (handler != null) handler(document, new ValidationEventArgs(value));
            }
        }

        public event EventHandler<ValidationEventArgs> OnDocumentValidationResultsChanged;

        public void AddOutputer(IValidationConclusionOutputer outputer)
        {
            outputers.Add(outputer);
        }

        /// <summary>
        /// Outputers are called in the order they were added.
        /// </summary>
        private void Output(Action<IValidationConclusionOutputer> action)
        {
            foreach (var outputer in outputers)
            {
                action(outputer);
            }
        }

        private IEnumerable<IValidationConclusion> Run()
        {
            // The query is lazy: validators actually run when ValidationBrief copies the sequence
            // into its list.
            return validators.Where(v => v.Enabled).SelectMany(v => v.Validate());
        }

        public void ValidateDocument()
        {
            // Cleared before Run, so the cache-using validators fill it from the current document
            // instead of seeing rules from an earlier pass.
            cachesProvider.Reset();

            Output((outputer) => outputer.BeginUpdate() );

            try
            {
                Output((outputer) => outputer.Clear());
                // Run is enumerated here, inside the try, so an exception from a validator still
                // reaches EndUpdate.
                DocumentValidationResults = new ValidationBrief(Run());

                foreach (var conclusion in DocumentValidationResults.Conclusions)
                {
                    Output((outputer) => outputer.Output(conclusion));
                }
            }
            finally
            {
                Output((outputer) => outputer.EndUpdate());
            }
        }

        public void ValidateRule(IRuleData rule, ValidationKind validationKind)
        {
            Output((outputer) => outputer.BeginUpdate());

            try
            {
                Output(outputer => outputer.ClearMessagesOfClass(validationKind));

                // Only IRuleValueValidator instances of the requested kind run here; the
                // validationKind argument also chooses what is removed and re-output.
                var conclusions =
                    validators.Where(v => v.Enabled && v.ValidationKind == validationKind && v is IRuleValueValidator)
                              .SelectMany(p => (p as IRuleValueValidator).ValidateRuleValues(rule));

                if (DocumentValidationResults == null)
                {
                    DocumentValidationResults = new ValidationBrief(conclusions);
                }
                else
                {
                    // The earlier conclusions of this kind for this rule are removed before new
                    // ones are added, so repeated calls do not pile up duplicates.
                    DocumentValidationResults.RemoveValidationConclusionsByRule(validationKind, rule);
                    DocumentValidationResults.AddValidationConclusions(conclusions);

                    // Raised by hand because the brief was changed in place and the property
                    // setter did not run.
                    var handler = OnDocumentValidationResultsChanged;
                    if (handler != null) handler(document, new ValidationEventArgs(DocumentValidationResults));
                }

                // Only this kind is output again, matching the clear at the start; messages of
                // other kinds stay on the outputers untouched.
                foreach (var item in DocumentValidationResults.Conclusions.Where(p => p.ValidationKind == validationKind))
                {
                    Output(outputer => outputer.Output(item));
                }
            }
            finally
            {
                Output((outputer) => outputer.EndUpdate());
            }
        }

        public void ValidateConstraint(IConstraintData constraint, ValidationKind validationKind)
        {
            // A null constraint returns before BeginUpdate, so outputers receive no calls at all.
            if (constraint == null)
            {
                return;
            }

            Output(outputer => outputer.BeginUpdate());

            try
            {
                Output(outputer => outputer.ClearMessagesOfClass(validationKind));

                // As in ValidateRule, validators are filtered by the requested kind as well.
                var conclusions = validators.Where(v => v.Enabled && v.ValidationKind == validationKind && v is IConstraintValidator)
                                            .SelectMany(p => (p as IConstraintValidator).ValidateConstraint(constraint));

                if (DocumentValidationResults == null)
                {
                    DocumentValidationResults = new ValidationBrief(conclusions);
                }
                else
                {
                    // Only conclusions whose Object is one of the constraint's rules, and of this
                    // kind, are removed; other conclusions in the brief are left in place.
                    foreach (var rule in constraint.Rules)
                    {
                        DocumentValidationResults.RemoveValidationConclusionsByRule(validationKind, rule);
                    }

                    DocumentValidationResults.AddValidationConclusions(conclusions);

                    var handler = OnDocumentValidationResultsChanged;
                    if (handler != null) handler(document, new ValidationEventArgs(DocumentValidationResults));
                }

                foreach (var item in DocumentValidationResults.Conclusions.Where(p => p.ValidationKind == validationKind))
                {
                    Output(outputer => outputer.Output(item));
                }
            }
            finally
            {
                Output(outputer => outputer.EndUpdate());
            }
        }

        public void ClearValidationForConstraint(IConstraintData constraint)
        {
            if (constraint == null)
            {
                return;
            }

            Output(outputer => outputer.BeginUpdate());
            try
            {
                // Messages of every kind are cleared from the outputers, including those for other
                // constraints, and the remaining conclusions are output again.
                foreach (var validationKind in EnumHelper<ValidationKind>.GetValues())
                {
                    // Each kind is cleared in turn so that no message stays on the outputers,
                    // whichever kind it has.
                    Output((outputer) => outputer.ClearMessagesOfClass(validationKind));
                }

                // With no brief yet, the outputers are simply left cleared and nothing is output.
                if (DocumentValidationResults != null)
                {
                    foreach (var rule in constraint?.Rules ?? Enumerable.Empty<IRuleData>())
                    {
                        // Removes conclusions of every kind whose Object is this rule.
                        DocumentValidationResults.RemoveValidationConclusions(rule);
                    }

                    var handler = OnDocumentValidationResultsChanged;
                    if (handler != null) handler(document, new ValidationEventArgs(DocumentValidationResults));

                    foreach (var item in DocumentValidationResults.Conclusions)
                    {
                        Output(outputer => outputer.Output(item));
                    }
                }
            }
            finally
            {
                Output(outputer => outputer.EndUpdate());
            }
        }
    }
}
