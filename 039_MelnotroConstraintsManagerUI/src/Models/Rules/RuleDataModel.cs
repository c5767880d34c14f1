/*
 * Wraps one IRuleData for binding and keeps its validation and violation state up to date from
 * document-wide service results. The constructor takes initial results from whichever services are
 * given and subscribes to their change events; each handler recomputes this rule's slice and
 * raises property notifications. Validation changes also raise RuleValidationStateChanged. Name
 * edits go through IRuleEditor, and a change is announced only when the editor reports success.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Text;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Editing;
using Melnotro.ConstraintsManager.UI.Properties;
using Melnotro.ConstraintsManager.Validation.Interfaces;
using Melnotro.ConstraintsManager.Violation;
using Melnotro.Controls.Wpf;
using Melnotro.Infrastructure.Commands.Implementation;

namespace Melnotro.ConstraintsManager.UI.Models.Rules;

public class RuleDataModel : NotifyPropertyChangedBase
{
    private ValidationBrief validationResults;

    /// <summary>
    /// Raised after the validation results are recomputed from a service event, but not for the
    /// initial results set in the constructor.
    /// </summary>
    public event EventHandler RuleValidationStateChanged;

    public RuleDataModel(IRuleData source, IRuleEditor editor, IValidationService validationService,
        IViolationService violationService)
    {
        Source = source;
        Editor = editor;
        ValidationService = validationService;
        ViolationService = violationService;

        if (ValidationService != null)
        {
            ValidationService.OnDocumentValidationResultsChanged += DocumentValidationResultsChangedHandler;
            // The initial validation state is taken directly here, so RuleValidationStateChanged
            // is not raised at construction.
            ValidationResults = ValidationService.DocumentValidationResults != null
                ? new ValidationBrief(ValidationService.DocumentValidationResults.GetObjectConclusions(Source))
                : null;
        }

        if (ViolationService != null)
        {
            // The handler is called once before subscribing so violations are filled in before the
            // first service event.
            DocumentViolationResultsChangedHandler(this, EventArgs.Empty);
            ViolationService.OnDocumentViolationResultsChanged += DocumentViolationResultsChangedHandler;
        }
    }

    public IRuleData Source { get; }

    private IRuleEditor Editor { get; }

    private IValidationService ValidationService { get; }

    private IViolationService ViolationService { get; }

    protected IReadOnlyList<IViolationResult> RuleViolations { get; private set; }

    private void DocumentViolationResultsChangedHandler(object sender, EventArgs e)
    {
        // With no source there is nothing to query, and the previous violation state stays as it
        // was.
        if (Source == null)
        {
            return;
        }

        RuleViolations = ViolationService.GetViolations(Source);

        if (RuleViolations != null)
        {
            // Builds the text as name, a space and the header, then one description per line; rule
            // R1 with two violations gives "R1 <header>", then each description on its own line.
            var violationSb = new StringBuilder(Name + " ");
            violationSb.Append(Resources.Rule_Violations_Description);
            foreach (var violation in RuleViolations)
            {
                violationSb.Append(Environment.NewLine);
                violationSb.Append(violation.Description);
            }

            ViolationDescriptions = violationSb.ToString();
        }
        else
        {
            // A null list clears the text, but an empty non-null list still produces the header
            // line while HasRuleViolations is false.
            ViolationDescriptions = string.Empty;
        }

        OnPropertyChanged(nameof(HasRuleViolations));
        OnPropertyChanged(nameof(ViolationDescriptions));
    }

    /// <summary>
    /// A null list counts as zero violations.
    /// </summary>
    public bool HasRuleViolations => (RuleViolations?.Count ?? 0) > 0;

    public string ViolationDescriptions { get; private set; }

    public ValidationBrief ValidationResults
    {
        get => validationResults;
        private set => Set(ref validationResults, value);
    }

    /// <summary>
    /// Computed on each read, so it has no setter to raise a change; the validation handler raises
    /// it explicitly.
    /// </summary>
    public RuleDataValidationResults RuleDataValidationResults => GetRuleDataValidationResults();

    private void DocumentValidationResultsChangedHandler(object sender, EventArgs args)
    {
        ValidationResults = ValidationService.DocumentValidationResults != null
            ? new ValidationBrief(ValidationService.DocumentValidationResults.GetObjectConclusions(Source))
            : null;

        // RuleDataValidationResults is derived from ValidationResults, so it must be announced
        // separately after the recompute.
        OnPropertyChanged(nameof(RuleDataValidationResults));
        OnRuleValidationStateChanged();
    }

    private RuleDataValidationResults GetRuleDataValidationResults()
    {
        RuleDataValidationResults rdvr = null;

        if (ValidationResults != null)
        {
            // Copies the flags and the description into a new object on each call; the result is
            // null while ValidationResults is null.
            rdvr = new RuleDataValidationResults(ValidationResults.HasWarnings, ValidationResults.HasErrors,
                ValidationResults.DescriptionByValidationKind);
        }

        return rdvr;
    }

    #region Source

    private bool SetSourceProperty<TValue>(TValue value, Expression<Func<IRuleData, TValue>> expression,
        [CallerMemberName] string propertyName = null)
    {
        // The expression picks which IRuleData property the editor changes, and a null operation
        // tag is passed.
        var result = Editor.SetProperty(Source, value, expression, (OperationTag)null);
        if (result)
        {
            // When called from the Name setter, CallerMemberName makes this "Name".
            OnPropertyChanged(propertyName);
        }

        return result;
    }

    public string Name
    {
        get => Source.Name;
        // The new name is written through the editor, and Name is raised only when that write
        // returns true.
        set => SetSourceProperty(value, obj => obj.Name);
    }

    public IConstraintData Template => Source.Template;

    #endregion

    protected virtual void OnRuleValidationStateChanged()
    {
        this.RuleValidationStateChanged?.Invoke(this, EventArgs.Empty);
    }
}
