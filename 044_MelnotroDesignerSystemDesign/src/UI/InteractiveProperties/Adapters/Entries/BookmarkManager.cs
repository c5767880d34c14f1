namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.Entries;

/// <summary>
/// The bookmarks an entry's adapter keeps for the objects (mated parts) it shows, handed on to the
/// adapters it makes (IdBookmarkManager keeps them by id); nothing reads them yet.
/// </summary>
public class BookmarkManager<T>
{
}
