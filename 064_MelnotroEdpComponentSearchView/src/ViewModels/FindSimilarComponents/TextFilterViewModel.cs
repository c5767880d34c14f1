/*
 * Holds one text parameter's find-similar filter: the component's value, fixed at construction,
 * and the chosen accuracy among Any, Same and Different, whose changes raise SelectionChanged.
 */
using System;
using System.Collections.Generic;
using Melnotro.Controls.Wpf.Dialogs;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels.FindSimilarComponents;

/// <summary>
/// A text parameter's filter for find-similar: the component's value, to be the same, different or
/// any.
/// </summary>
public class TextFilterViewModel : ViewModelBase, ISearchAccuracyFilter, IValueEditor
{
    private SearchAccuracy searchAccuracy;

    public TextFilterViewModel(string id, string name, string displayName, string valueText)
    {
        Id = id;
        Name = name;
        DisplayName = displayName;
        ValueText = valueText;
        IsEnabled = true;
    }

    public event Action SelectionChanged;

    public string Id { get; }

    public string Name { get; set; }

    public string DisplayName { get; set; }

    /// <summary>
    /// Unlike the numeric filter, the value is plain read-only text with no editor behind it and no
    /// range.
    /// </summary>
    public string ValueText { get; }

    public bool IsEnabled { get; }

    public ValueEditType ValueEditType { get; } = ValueEditType.Text;

    public IEnumerable<SearchAccuracy> AvailableSearchAccuracies { get; } = new[]
    {
        SearchAccuracy.Any,
        SearchAccuracy.Same,
        SearchAccuracy.Different
    };

    public SearchAccuracy SearchAccuracy
    {
        get => searchAccuracy;
        // Listeners learn of each accuracy change through SelectionChanged; with no handler
        // nothing is raised.
        set => SetAndRun(ref searchAccuracy, value, () => SelectionChanged?.Invoke(), nameof(SearchAccuracy));
    }
}
