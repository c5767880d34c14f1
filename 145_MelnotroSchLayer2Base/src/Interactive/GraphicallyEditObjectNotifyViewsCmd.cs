using SCHInterfaces;
using RT_InteractiveProcess;
using rt_basic;

namespace Melnotro.Sch.Layer2Base.Interactive
{
    /// <summary>
    /// The GraphicallyEditObjectNotifyViewsCmd class provides command to support graphically edit object
    /// with interactive process notifications.
    /// </summary>
    public class GraphicallyEditObjectNotifyViewsCmd : GraphicallyEditObjectCmd
    {
        #region Constructors

        public GraphicallyEditObjectNotifyViewsCmd(ISCH_GraphicalViewInterface schView, IGraphicalObject handleToObject)
            : base(schView, handleToObject)
        {
        }

        /// This overload is used to declare the command, make sure that the
        /// ///      command is the current system command, and execute it.
        public GraphicallyEditObjectNotifyViewsCmd(ISCH_GraphicalViewInterface schView)
            : base(schView)
        {
        }

        #endregion

        #region Overrides and Modifications public APIs

        /// <summary>
        /// Start the command.
        /// </summary>
        public override void Init()
        {
            base.Init();
            // Begins the moving-object notification. Finish ends it, once.
            SchDocument?.GetState_ViewNotifier().InteractiveProcessBegin(TInteractiveProcessType.eMovingObjectProcess,
                ObjectHandle);
        }

        /// <summary>
        /// End the command.
        /// </summary>
        public override void Finish()
        {
            SchDocument?.GetState_ViewNotifier().InteractiveProcessEnd(
                TInteractiveProcessType.eMovingObjectProcess, ObjectHandle);
            base.Finish();
        }

        #endregion Overrides and Modifications

    }
}
