/*
 * Contract for a find-similar filter with names, an id, an enabled state and a chosen accuracy
 * from its available set. It raises property change notifications and a separate SelectionChanged
 * event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels.FindSimilarComponents;

public interface ISearchAccuracyFilter : INotifyPropertyChanged
{
    string Name { get; set; }

    string DisplayName { get; set; }

    SearchAccuracy SearchAccuracy { get; set; }

    IEnumerable<SearchAccuracy> AvailableSearchAccuracies { get; }

    bool IsEnabled { get; }

    string Id { get; }
    
    event Action SelectionChanged;
}
