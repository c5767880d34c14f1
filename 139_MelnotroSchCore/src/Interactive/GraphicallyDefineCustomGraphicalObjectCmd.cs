/*
 * Gives interactive commands a graphical object of type T, created by the subclass factory on Init
 * and drawn inverted after the base drawing.
 */
using Melnotro.Sch.Layer2Base.Interactive;
using SCHInterfaces;
using Basic;

namespace Melnotro.Sch.Core.Interactive
{
  /// <summary>
  /// Provide an easy base class that allows interactively creation of an 
  /// arbitrary IGraphicalObject.
  /// </summary>
    public abstract class GraphicallyDefineCustomGraphicalObjectCmd<T> : CmdBase where T : IGraphicalObject
    {
        protected GraphicallyDefineCustomGraphicalObjectCmd(ISCH_GraphicalViewInterface schView) : 
            base(schView) { }
        
        public T GraphicalObject { get; set; }

        public override void Init() => GraphicalObject = InternalCreateGraphicalObject();

        protected override void DrawInverted()
        {
            base.DrawInverted();
            SchView.DrawInverted(GraphicalObject);
        }

        /// <summary>
        /// Called by Init; a subclass returns the object that the command edits and draws.
        /// </summary>
        protected abstract T InternalCreateGraphicalObject();
    }
}
