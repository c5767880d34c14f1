using System.Collections.Generic;
using System.Linq;
using Melnotro.Controls.Wpf;
using CollaborativeEditing.Enums;
using CollaborativeEditing.Helpers;
using RT_Comparison.Interfaces;
using TeldeZa.Helpers;

namespace CollaborativeEditing.ViewModels.Changes;

/// <summary>
/// One changed object of the comparison tree (or a net gathering the copper objects changed on
/// it): its kind of change, the differences it stands for, which the board highlights, and its
/// changed properties or child changes.
/// </summary>
public class ChangeViewModel : BaseChangeViewModel
{
    private readonly ICMP_ObjectDifference difference;
    private readonly List<ICMP_ObjectDifference> differences = new List<ICMP_ObjectDifference>();

    public ChangeViewModel(ICMP_ObjectDifference difference, ViewModelKind kind)
        : base(ObjectNameHelper.GetItemName(difference), kind)
    {
        this.difference = difference;
        differences.Add(difference);
        ChangesKind = ChangesKindHelper.MapChangesKind(difference.GetChangesKind());
        if (kind == ViewModelKind.Object)
        {
            foreach (var propertyDifference in difference.EnumerateSimplePropertyDifferences())
            {
                if (!ObjectNameHelper.IsPropertyHidden(difference, propertyDifference.GetName()))
                {
                    Changes.Add(new ChangeParametersViewModel(this, difference, propertyDifference));
                }
            }
        }
    }

    /// <summary>A net whose copper changes are added to it (AddDiff, child connections).</summary>
    public ChangeViewModel(string name, ViewModelKind kind)
        : base(name, kind)
    {
        ChangesKind = ChangesKind.Modified;
    }

    public ObservableCollectionEx<BaseChangeViewModel> Changes { get; } = new ObservableCollectionEx<BaseChangeViewModel>();

    public override bool IsLastLevel => Changes.Count == 0;

    public void AddDiff(ICMP_ObjectDifference diff)
    {
        differences.Add(diff);
    }

    /// <summary>The object's own difference; null for a net.</summary>
    public ICMP_ObjectDifference GetObjectDifference() => difference;

    /// <summary>Every difference it stands for, its children's included; null when none.</summary>
    public ICMP_ObjectDifference[] GetObjectDifferences()
    {
        var all = differences
            .Concat(Changes.OfType<ChangeViewModel>().SelectMany(child => child.GetObjectDifferences() ?? new ICMP_ObjectDifference[0]))
            .Where(item => item != null)
            .ToArray();
        return all.Length == 0 ? null : all;
    }

    public override void SetChildrenSelected(bool selected)
    {
        foreach (var change in Changes)
        {
            change.IsSelected = selected;
            change.SetChildrenSelected(selected);
        }
    }
}
