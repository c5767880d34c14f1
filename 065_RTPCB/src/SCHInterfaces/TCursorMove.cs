namespace SCHInterfaces
{
    /// <summary>The direction an arrow key moves the cursor in a schematic view (ISCH_GraphicalViewInterface.AutopanByArrowKeys).</summary>
    public enum TCursorMove
    {
        eMove_Up,
        eMove_Down,
        eMove_Left,
        eMove_Right,
    }
}
