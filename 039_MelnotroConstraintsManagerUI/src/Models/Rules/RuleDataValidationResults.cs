/*
 * Holds a fixed validation snapshot: warning and error flags and the description text grouped by
 * validation kind. RuleDataModel creates it.
 */
#region

using Melnotro.Controls.Wpf;

#endregion

namespace Melnotro.ConstraintsManager.UI.Models.Rules;

public class RuleDataValidationResults : NotifyPropertyChangedBase, IValidationResult
{
    /// <summary>
    /// All three values are set only here; the private setters are not used anywhere else in this
    /// class.
    /// </summary>
    public RuleDataValidationResults(bool hasWarnings, bool hasErrors, string descriptionByValidationKind)
    {
        HasWarnings = hasWarnings;
        HasErrors = hasErrors;
        DescriptionByValidationKind = descriptionByValidationKind;
    }

    #region IValidationResult Members

    public bool HasWarnings { get; private set; }

    public bool HasErrors { get; private set; }

    public string DescriptionByValidationKind { get; private set; }

    #endregion
}
