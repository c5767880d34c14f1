/*
 * Base node of the change tree: it holds a name, the node kind, the change kind and the flags a
 * tree view binds to for selection, expansion and level. Subclasses override IsLastLevel and
 * SetChildrenSelected to mark leaves and to pass selection down to their children.
 */
using Melnotro.Controls.Wpf;
using CollaborativeEditing.Enums;
using CollaborativeEditing.Interfaces;

namespace CollaborativeEditing.ViewModels.Changes;

public class BaseChangeViewModel : NotifyPropertyChangedBase, ISelectable
{
    private string name;

    private bool isFirstLevel;

    private bool isSelected;

    private bool isExpanded;

    private ChangesKind changesKind;

    public BaseChangeViewModel()
    {
        IsExpanded = false;
    }

    public BaseChangeViewModel(string name, ViewModelKind kind)
    {
        // Only Name and Kind come from the caller. IsExpanded keeps its default of false, and
        // IsFirstLevel starts false until a caller marks a top-level node.
        Name = name;
        Kind = kind;
        IsFirstLevel = false;
    }

    public string Name
    {
        get { return name; }
        protected set { Set(ref name, value); }
    }

    /// <summary>
    /// This is computed on each read. "Net1" gives "Net1:", and a null or empty Name gives an empty
    /// string so no stray colon appears.
    /// </summary>
    public string DisplayName
    {
        get
        {
            if (!string.IsNullOrEmpty(Name))
            {
                return Name + ":";
            }

            return string.Empty;
        }
    }

    public ViewModelKind Kind { get; protected set; }

    public ChangesKind ChangesKind
    {
        get { return changesKind; }
        protected set
        {
            Set(ref changesKind, value);
        }
    }

    public bool IsFirstLevel
    {
        get { return isFirstLevel; }
        set { Set(ref isFirstLevel, value); }
    }

    public bool IsSelected
    {
        get { return isSelected; }
        set { Set(ref isSelected, value); }
    }

    public bool IsExpanded
    {
        get { return isExpanded; }
        set { Set(ref isExpanded, value); }
    }

    public virtual bool IsLastLevel => false;

    /// <summary>
    /// Leaves keep this empty; the group node overrides it to walk its children.
    /// </summary>
    public virtual void SetChildrenSelected(bool selected)
    {
    }
}
