using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours
{
    /// <summary>
    /// A behaviour bound to the drawing item that owns it (selection, collision, invalidation,
    /// relative positions ...).
    /// </summary>
    public abstract class BehaviourBase : IBehaviour
    {
        /// <summary>
        /// Set by InitializeContainer; until then it is null.
        /// </summary>
        public DrawingDocumentItem Container { get; private set; }

        public void InitializeContainer(DrawingDocumentItem container)
        {
            this.Container = container;
        }
    }

    /// <summary>
    /// A behaviour of items of one type, its container read as that type.
    /// </summary>
    public abstract class BehaviourBase<T> : BehaviourBase
        where T : DrawingDocumentItem
    {
        public new T Container => (T)base.Container;
    }
}
