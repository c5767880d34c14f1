/*
 * Selectable leaf that holds two lists of property changes, one for mine and one for theirs, plus
 * an IsCopper flag. It reports itself as last level, and because SetChildrenSelected does nothing,
 * selecting it leaves the entries in both lists unchanged.
 */
using Melnotro.Controls.Wpf;
using CollaborativeEditing.Interfaces;

namespace CollaborativeEditing.ViewModels.Changes;

public class ChangedPropertiesViewModel : NotifyPropertyChangedBase, ISelectable
{
    private ObservableCollectionEx<BaseChangeViewModel> minePropertyChanges;

    private ObservableCollectionEx<BaseChangeViewModel> theirPropertyChanges;

    private bool isCopper;

    private bool isSelected;

    public bool IsCopper
    {
        get { return isCopper; }
        set { Set(ref isCopper, value); }
    }

    public ObservableCollectionEx<BaseChangeViewModel> MinePropertyChanges
    {
        get { return minePropertyChanges; }
        set { Set(ref minePropertyChanges, value); }
    }

    public ObservableCollectionEx<BaseChangeViewModel> TheirPropertyChanges
    {
        get { return theirPropertyChanges; }
        set { Set(ref theirPropertyChanges, value); }
    }

    public bool IsSelected
    {
        get { return isSelected; }
        set { Set(ref isSelected, value); }
    }

    public bool IsLastLevel => true;

    public void SetChildrenSelected(bool selected)
    {
    }
}
