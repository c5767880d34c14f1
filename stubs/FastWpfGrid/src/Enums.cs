// Stand-in for the FastWpfGrid library (see the README's stand-ins table): the kinds its cells and
// blocks name, as 182's grid models use them.
namespace FastWpfGrid
{
    /// <summary>Where a block sits in its cell.</summary>
    public enum FastGridBlockPosition
    {
        Left,
        Right,
        Center,
        Before,
        AfterObject
    }

    /// <summary>What a block draws.</summary>
    public enum FastGridBlockType
    {
        Text,
        Image,
        Icon,
        MouseHoverImage,
        Rectangle,
        Border
    }

    /// <summary>The editor a cell opens.</summary>
    public enum FastGridCellEditorType
    {
        None,
        Text,
        ComboBox,
        CheckBox
    }

    /// <summary>A mark drawn over a whole cell.</summary>
    public enum CellDecoration
    {
        None,
        StrikeOutHorizontal
    }

    /// <summary>When a cell's tooltip shows.</summary>
    public enum TooltipVisibilityMode
    {
        Always,
        TruncatedLabelOnly
    }

    /// <summary>How a block answers the mouse over it.</summary>
    public enum MouseHoverBehaviours
    {
        MouseOverHighlight,
        NoHighlightIcon,
        RowHover,
        Transparent
    }
}
