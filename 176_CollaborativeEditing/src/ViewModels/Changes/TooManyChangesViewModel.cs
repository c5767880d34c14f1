using System.Collections.Generic;
using CollaborativeEditing.Enums;
using RT_Comparison.Interfaces;

namespace CollaborativeEditing.ViewModels.Changes;

/// <summary>
/// The last row of a group that holds more changes than the tree shows: the differences not
/// listed, counted.
/// </summary>
public class TooManyChangesViewModel : BaseChangeViewModel
{
    private readonly List<ICMP_ObjectDifference> differences = new List<ICMP_ObjectDifference>();

    public TooManyChangesViewModel(string name, ViewModelKind kind)
        : base(name, kind)
    {
        ChangesKind = ChangesKind.Modified;
    }

    public int DiffCount => differences.Count;

    public override bool IsLastLevel => true;

    public void AddDiff(ICMP_ObjectDifference diff)
    {
        differences.Add(diff);
        RaisePropertyChanged(nameof(DiffCount));
    }
}
