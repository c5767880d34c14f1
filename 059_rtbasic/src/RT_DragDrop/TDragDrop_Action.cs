namespace RT_DragDrop
{
    /// <summary>
    /// What happened to a dragged object, as a drag-drop notification's code; 1, the drop
    /// completed, is the code the component search plug-in (062) listens for.
    /// </summary>
    public enum TDragDrop_Action
    {
        TDragDrop_Action_Completed = 1
    }
}
