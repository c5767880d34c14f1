/*
 * Binds an optional drawing item to a tool; the parameterless constructor leaves it null, and
 * Release is an empty hook for overrides.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours
{
    public class DrawingToolBehaviour : BehaviourBase
    {
        public DrawingToolBehaviour()
        {
            this.DrawingItem = null;
        }

        public DrawingToolBehaviour(DrawingDocumentItem item)
        {
            this.DrawingItem = item;
        }

        public DrawingDocumentItem DrawingItem { get; }

        public virtual void Release()
        {
        }
    }
}
