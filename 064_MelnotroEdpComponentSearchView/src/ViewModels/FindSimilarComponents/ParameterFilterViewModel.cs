/*
 * Holds one parameter's find-similar filter. It keeps three separate editable copies of the
 * component's value text: the value and the two ends of its range, all starting equal. The
 * accuracies on offer depend on the value kind, and a change of the chosen accuracy is announced
 * through SelectionChanged.
 */
using System;
using System.Collections.Generic;
using Melnotro.Controls.Wpf.Dialogs;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels.FindSimilarComponents;

/// <summary>
/// A technical parameter's filter for find-similar: the component's value (editable), to be the
/// same, different or any; a numeric one may also be similar, within a range that starts at the
/// value.
/// </summary>
public class ParameterFilterViewModel : ViewModelBase, ISearchAccuracyFilter, IValueEditor
{
    private SearchAccuracy searchAccuracy;

    public ParameterFilterViewModel(string id, string name, string displayName, string valueText, ValueDescriptor valueDescriptor)
    {
        Id = id;
        Name = name;
        DisplayName = displayName;
        // A null descriptor falls back to ValueDescriptor.Default, and the editors below use the
        // resolved one, so none of them gets null.
        ValueDescriptor = valueDescriptor ?? ValueDescriptor.Default;
        Value = new EditableParameterValueViewModel(valueText, ValueDescriptor);
        // Both range ends start at the value itself; a value of "10k" gives a range from 10k to
        // 10k until the user edits it.
        MinValue = new EditableParameterValueViewModel(valueText, ValueDescriptor);
        MaxValue = new EditableParameterValueViewModel(valueText, ValueDescriptor);
        // Only ValueKind.Double adds Similar, ordered Any, Same, Similar, Different; every other
        // kind offers Any, Same, Different.
        AvailableSearchAccuracies = ValueDescriptor.ValueKind == ValueKind.Double
            ? new[] { SearchAccuracy.Any, SearchAccuracy.Same, SearchAccuracy.Similar, SearchAccuracy.Different }
            : new[] { SearchAccuracy.Any, SearchAccuracy.Same, SearchAccuracy.Different };
        IsEnabled = true;
    }

    public event Action SelectionChanged;

    public string Id { get; }

    public string Name { get; set; }

    public string DisplayName { get; set; }

    public ValueDescriptor ValueDescriptor { get; }

    public EditableParameterValueViewModel Value { get; }

    public EditableParameterValueViewModel MinValue { get; }

    public EditableParameterValueViewModel MaxValue { get; }

    /// <summary>
    /// Follows edits, because it reads the editable value's current text rather than the
    /// constructor's argument.
    /// </summary>
    public string ValueText => Value.EditableValueText;

    public bool IsEnabled { get; }

    public ValueEditType ValueEditType { get; } = ValueEditType.Text;

    public IEnumerable<SearchAccuracy> AvailableSearchAccuracies { get; }

    public SearchAccuracy SearchAccuracy
    {
        get => searchAccuracy;
        // SetAndRun is given a callback that raises SelectionChanged; with no listener attached,
        // nothing is raised.
        set => SetAndRun(ref searchAccuracy, value, () => SelectionChanged?.Invoke(), nameof(SearchAccuracy));
    }
}
