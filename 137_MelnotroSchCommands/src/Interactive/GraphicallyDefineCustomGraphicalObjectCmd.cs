/*
 * Serves as a base for commands that preview one graphical object of a chosen type. Init stores
 * the object that the subclass creates. Each inverted redraw draws the base content and then that
 * object on the view.
 */
using SCHInterfaces;

namespace Melnotro.Sch.Commands.Interactive
{
    public abstract class GraphicallyDefineCustomGraphicalObjectCmd<TGraphicalObjectType> : CmdBase where TGraphicalObjectType : IGraphicalObject
    {
        public TGraphicalObjectType GraphicalObject { get; set; }

        protected GraphicallyDefineCustomGraphicalObjectCmd(ISCH_GraphicalViewInterface schView) : base(schView)
        {
        }

        /// <summary>
        /// inheritor should create the GraphicalObject in this method
        /// </summary>
        protected abstract TGraphicalObjectType InternalCreateGraphicalObject();

        public override void Init()
        {
            GraphicalObject = InternalCreateGraphicalObject();
        }

        protected override void DrawInverted()
        {
            base.DrawInverted();

            // GraphicalObject must have been set by Init before this draw.
            SchView.DrawInverted(GraphicalObject);
        }
    }
}
