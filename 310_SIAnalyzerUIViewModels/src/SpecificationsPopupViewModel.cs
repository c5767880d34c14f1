/*
 * Opens and closes a specification chooser for one tree element. Opening builds a fresh
 * SpecificationsMainViewModel from the element's current assignment, and Apply or Cancel close it
 * again.
 */
using Melnotro.Controls.Wpf;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.Repositories;

namespace SIAnalyzer.UI.ViewModels;

/// <summary>
/// The popup of a class's or net's row choosing its specifications: opening it makes the choice
/// from the current assignment; Apply hands the chosen ones to the row (SpecificationsAssigned).
/// </summary>
public class SpecificationsPopupViewModel : NotifyPropertyChangedBase
{
    private readonly ISIARepository repository;
    private readonly ITreeElement model;
    private bool isOpen;
    private SpecificationsMainViewModel mainViewModel;

    public SpecificationsPopupViewModel(ISIARepository repository, ITreeElement model)
    {
        this.repository = repository;
        this.model = model;
    }

    public event EventHandler<IReadOnlyList<ISimSpecificationDataModel>> SpecificationsAssigned;

    public SpecificationsMainViewModel MainViewModel
    {
        get => mainViewModel;
        private set => Set(ref mainViewModel, value);
    }

    public bool IsOpen
    {
        get => isOpen;
        set
        {
            // A false result from Set means the value did not change, so setting IsOpen on a popup
            // that is already open does not rebuild it.
            if (!Set(ref isOpen, value))
            {
                return;
            }

            if (value)
            {
                MainViewModel = new SpecificationsMainViewModel(repository, model.AssignedSpecifications, model is INetworkClassDataModel);
                MainViewModel.Applied += (_, _) =>
                {
                    // The choice is read before IsOpen is cleared, because closing sets
                    // MainViewModel to null.
                    SpecificationsAssigned?.Invoke(this, MainViewModel.GetSpecifications().ToList());
                    IsOpen = false;
                };
                MainViewModel.Cancelled += (_, _) => IsOpen = false;
            }
            else
            {
                // Dropping the model discards any ticks that were not applied, so the next opening
                // starts again from the assignment.
                MainViewModel = null;
            }
        }
    }
}
