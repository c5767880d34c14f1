namespace CollaborativeEditing.Interfaces
{
    /// <summary>
    /// Tree node with a selection state that can be pushed down to its children.
    /// </summary>
    public interface ISelectable
    {
        bool IsSelected { get; set; }
        /// <summary>
        /// True for leaf nodes, which have no children to select.
        /// </summary>
        bool IsLastLevel { get; }
        /// <summary>
        /// Changes children selection state
        /// </summary>
        void SetChildrenSelected(bool selected);
    }
}
