/*
 * Read-only display data for a tree entry: icon, new and linked flags, sort priority, and a file
 * flag.
 */
using System.Windows.Media;

namespace Melnotro.VersionControl.Contracts.Interfaces.Tree
{
    public interface ITreeItem
    {
        ImageSource Icon { get; }
        bool IsNew { get; }
        bool IsLinked { get; }
        int SortPriority { get; }

        bool IsFile { get; }
    }
}
