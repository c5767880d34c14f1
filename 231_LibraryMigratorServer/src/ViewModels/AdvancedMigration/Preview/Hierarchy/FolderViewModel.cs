/*
 * Models one folder node in the preview tree and builds that tree from backslash-separated paths.
 * AddChildRecursively walks a path one segment at a time from the node it is called on, creating
 * missing children whose FullPath extends the parent's. It adds the entity count and violations to
 * the node at the end of the path, so repeated calls for the same path sum their counts. Equality
 * and hashing use FullPath case-insensitively.
 */
using System.Diagnostics;
using LibraryMigrator.Server.ViewModels.Interfaces;
using System.Linq;
using LibraryMigrator.Server.ViewModels.AdvancedMigration.Violations;
using Melnotro.Controls.Wpf;

namespace LibraryMigrator.Server.ViewModels.AdvancedMigration.Preview.Hierarchy;

[DebuggerDisplay("[{Type}] {FullPath,nq}")]
public class FolderViewModel : NotifyPropertyChangedBase, ITreeItemViewModel<FolderViewModel>
{
    private const string Separator = "\\";
    private bool isSelected;
    public string FullPath { get; set; }
    public string Name { get; set; }
    public FolderType Type { get; set; }
    public IList<FolderViewModel> Children { get; } = new List<FolderViewModel>();
    protected HashSet<ViolationPair> Violations { get; } = new();
    public bool IsSelected
    {
        get => isSelected;
        set => Set(ref isSelected, value);
    }
    public int EntityCount { get; set; }
    private ViolationSummaryViewModel violationSummary;
    /// <summary>
    /// Created on first read from the Violations set accumulated by AddChildRecursively.
    /// </summary>
    public ViolationSummaryViewModel ViolationSummary => violationSummary ??= new ViolationSummaryViewModel(Violations);

    public override bool Equals(object obj)
    {
        return obj is FolderViewModel vm && string.Equals(FullPath, vm.FullPath, StringComparison.OrdinalIgnoreCase);
    }

    public override int GetHashCode()
    {
        return StringComparer.OrdinalIgnoreCase.GetHashCode(FullPath);
    }

    internal void AddChildRecursively(string path, FolderType type, int entityCount, ICollection<ViolationPair> violations, bool applyTypeOnlyToLastChild = true)
    {
        AddChildRecursively(0, path, type, entityCount, violations, applyTypeOnlyToLastChild);
    }

    private void AddChildRecursively(int startIndex, string path, FolderType type, int entityCount, ICollection<ViolationPair> violations, bool applyTypeOnlyToLastChild)
    {
        // Example from a root with no FullPath and path "A\B": the first call takes "A" (end index
        // 1), the next starts at 2 and takes "B" (end 3), and the call at index 4 lands here on
        // node "A\B". A trailing separator ends the walk on the previous folder.
        if (startIndex >= path.Length)
        {
            // Конец пути
            if (applyTypeOnlyToLastChild)
            {
                Type = type;
            }

            EntityCount += entityCount;
            Violations.UnionWith(violations);
            return;
        }

        int endOfCurrentPart = path.IndexOf(Separator, startIndex, StringComparison.Ordinal);

        if (endOfCurrentPart == -1)
        {
            endOfCurrentPart = path.Length;
        }

        var currentName = path[startIndex..endOfCurrentPart];

        // An empty segment, from a leading or doubled separator, stops the walk without recording
        // the count or violations anywhere.
        if (string.IsNullOrEmpty(currentName))
        {
            return;
        }

        // Children are matched by exact, case-sensitive name.
        var child = Children.FirstOrDefault(n => n.Name == currentName);
        if (child is null)
        {
            child = new()
            {
                Name = currentName,
                FullPath = FullPath + (string.IsNullOrEmpty(FullPath) ? string.Empty : Separator) + currentName,
                Type = FolderType.Generic,
            };
            
            // With applyTypeOnlyToLastChild false, every newly created folder on the path gets the
            // type, and the end node is not retyped.
            if(!applyTypeOnlyToLastChild)
            {
                child.Type = type;
            }

            Children.Add(child);
        }

        child.AddChildRecursively(endOfCurrentPart + 1, path, type, entityCount, violations, applyTypeOnlyToLastChild);
    }
}
