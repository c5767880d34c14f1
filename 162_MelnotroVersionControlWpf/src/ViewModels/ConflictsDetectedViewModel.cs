using RT_VCSFileNames;

namespace Melnotro.VersionControl.Wpf.ViewModels;

/// <summary>The files found in conflict, listed by name for the user to confirm going on.</summary>
public class ConflictsDetectedViewModel : DialogViewModelBase, IConflictsDetectedViewModel
{
    private IVcsFileNames conflictingFilesNames;

    public IVcsFileNames ConflictingFilesNames
    {
        get => conflictingFilesNames;
        set
        {
            if (Set(ref conflictingFilesNames, value))
            {
                OnPropertyChanged(nameof(FileNames));
            }
        }
    }

    public IEnumerable<string> FileNames => ConflictingFilesNames == null
        ? Enumerable.Empty<string>()
        : Enumerable.Range(0, ConflictingFilesNames.GetCount()).Select(ConflictingFilesNames.GetItems).ToList();
}
