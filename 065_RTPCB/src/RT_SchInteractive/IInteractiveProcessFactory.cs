using SCHInterfaces;

namespace RT_SchInteractive
{
    /// <summary>
    /// Makes the schematic editor's own interactive commands for a view: a command recorded as
    /// data (a macro being played back), and the commands that edit a port's size or a covering's
    /// start and end graphically.
    /// </summary>
    public interface IInteractiveProcessFactory
    {
        ICmd CreateFromData(ISCH_GraphicalViewInterface schView, string data);

        ICmd CreateGraphicallyEditPortWidthCmd(ISCH_GraphicalViewInterface argSchView, IGraphicalObject argHandleToObject);

        ICmd CreateGraphicallyEditPortWidthFromOriginCmd(ISCH_GraphicalViewInterface argSchView, IGraphicalObject argHandleToObject);

        ICmd CreateGraphicallyEditPortHeightCmd(ISCH_GraphicalViewInterface argSchView, IGraphicalObject argHandleToObject);

        ICmd CreateGraphicallyEditPortHeightFromOriginCmd(ISCH_GraphicalViewInterface argSchView, IGraphicalObject argHandleToObject);

        ICmd CreateGraphicallyChooseCoveringStartLocationCmd(ISCH_GraphicalViewInterface schView, IGraphicalObject handleToObject);

        ICmd CreateGraphicallyEditCoveringStartLocationCmd(ISCH_GraphicalViewInterface schView, IGraphicalObject handleToObject);

        ICmd CreateGraphicallyEditCoveringEndLocationCmd(ISCH_GraphicalViewInterface schView, IGraphicalObject handleToObject);
    }
}
