/*
 * Group node that owns a list of child changes, counts them, sorts them for display and passes
 * selection down to them. SortChanges orders the children by node kind, then change kind, then
 * object name, using a numeric-aware name comparison. It then rebuilds the collection in one batch
 * with change events suppressed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TeldeZa.Helpers;
using Melnotro.Controls.Wpf;
using CollaborativeEditing.Enums;

namespace CollaborativeEditing.ViewModels.Changes;

public class ChangesGroupViewModel : BaseChangeViewModel
{
    public ObservableCollectionEx<BaseChangeViewModel> Changes { get; } =
        new ObservableCollectionEx<BaseChangeViewModel>();

    public ChangesGroupViewModel(string name)
        : base(name, ViewModelKind.Group)
    {
    }

    /// <summary>
    /// The count is the number of children, plus the DiffCount of the last child when that child is
    /// a TooManyChangesViewModel. For example, 50 children ending in one with DiffCount 200 give
    /// 250.
    /// </summary>
    public int ChangesCount
    {
        get
        {
            TooManyChangesViewModel tooManyChangesViewModel = Changes.LastOrDefault() as TooManyChangesViewModel;
            return Changes.Count + (tooManyChangesViewModel?.DiffCount ?? 0);
        }
    }

    /// <summary>
    /// When both names split into exactly two parts, the literal parts are compared as strings and
    /// then the number parts as integers, so splits ["R","2"] and ["R","10"] put R2 before R10. Any
    /// other split, or a number that fails to parse, falls back to comparing the whole names.
    /// </summary>
    private int CompareNames(string name1, string name2)
    {
        string[] splits1 = CommonHelper.SplitLiteralAndNumber(name1);
        if (splits1 != null && splits1.Length == 2)
        {
            string[] splits2 = CommonHelper.SplitLiteralAndNumber(name2);
            if (splits2 != null && splits2.Length == 2)
            {
                int result = string.Compare(splits1[0], splits2[0]);
                if (result != 0)
                {
                    return result;
                }

                if (int.TryParse(splits1[1], out int number1) && int.TryParse(splits2[1], out int number2))
                {
                    return number1.CompareTo(number2);
                }
            }
        }

        return string.Compare(name1, name2);
    }

    public void SortChanges()
    {
        // The sort runs on a copy, and the clear and re-add happen inside the suppression block.
        using (Changes.DeclareSuppressChangeEventsBlock())
        {
            List<BaseChangeViewModel> changes = Changes.ToList();
            changes.Sort((v1, v2) =>
            {
                int result = v1.Kind.CompareTo(v2.Kind);
                if (result != 0)
                {
                    return result;
                }

                result = v1.ChangesKind.CompareTo(v2.ChangesKind);
                if (result != 0)
                {
                    return result;
                }

                // Object names are compared only between two ChangeViewModel nodes whose object
                // kinds are equal and non-empty. Every other pair, and any tie, falls through to
                // Name.
                if (v1 is ChangeViewModel c1 && v2 is ChangeViewModel c2)
                {
                    string type1 = c1.GetObjectDifference()?.GetObjectKind();
                    string type2 = c2.GetObjectDifference()?.GetObjectKind();

                    if (type1 == type2 && !string.IsNullOrEmpty(type1))
                    {
                        string name1 = c1.GetObjectDifference()?.GetName();
                        string name2 = c2.GetObjectDifference()?.GetName();

                        result = CompareNames(name1, name2);
                        if (result != 0)
                        {
                            return result;
                        }
                    }
                }

                return string.Compare(v1.Name, v2.Name);
            });

            Changes.Clear();
            Changes.AddRange(changes);
        }
    }

    /// <summary>
    /// Each child is selected first and then asked to pass the selection on, so the whole subtree
    /// is updated.
    /// </summary>
    public override void SetChildrenSelected(bool selected)
    {
        foreach (BaseChangeViewModel change in Changes)
        {
            change.IsSelected = selected;
            change.SetChildrenSelected(selected);
        }
    }
}
