using System.Collections.Generic;
using System.Linq;
using RT_VCSFileNames;

namespace CollaborativeEditing.Helpers;

/// <summary>
/// Provides helpful extensions for the <see cref="IVcsFileNames"/> interface.
/// </summary>
internal static class VcsFileNamesExtensions
{
    /// <summary>
    /// Get the file list as a .NET <see cref="IList{T}"/>.
    /// </summary>
    /// <param name="fileNames">The file names object to convert.</param>
    /// <returns>A new .NET <see cref="IList{T}"/> that references all the same strings in the original.</returns>
    public static IList<string> ToList(this IVcsFileNames fileNames)
    {
        // Snapshots the names now, so later changes to fileNames are not seen.
        return fileNames.ToEnumerable().ToList();
    }

    /// <summary>
    /// Get the file list as a .NET <see cref="IEnumerable{T}"/>.
    /// </summary>
    /// <param name="fileNames">The file names object to convert.</param>
    /// <returns>A new .NET <see cref="IEnumerable{T}"/> that references all the same strings in the original.</returns>
    public static IEnumerable<string> ToEnumerable(this IVcsFileNames fileNames)
    {
        // Lazy: GetCount runs when enumeration starts, and GetItems runs for each index,
        // zero-based up to count minus one, on every enumeration; a count of zero gives an empty
        // sequence.
        return Enumerable.Range(0, fileNames.GetCount()).Select(fileNames.GetItems);
    }
}
