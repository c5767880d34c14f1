using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Adapters
{
    /// <summary>
    /// The wire termination component adapter adapts the component for use by inherited objects.
    /// </summary>
    internal class WireTerminationComponentAdapter : ComponentAdapter
    {
        /// <summary>
        /// Only a WireTerminationComponent can be wrapped here, so the overrides below may treat
        /// AdaptedObject as a wire termination.
        /// </summary>
        internal WireTerminationComponentAdapter(WireTerminationComponent adaptedObject) : base(adaptedObject)
        {
        }

        /// <summary>
        /// Whether this component is a wire termination component or not.
        /// </summary>
        /// <returns>True - if the component is a wire termination; False - otherwise.</returns>
        public override bool IsWireTermination()
        {
            // Always true, since the constructor accepts only wire termination components.
            return true;
        }

        /// <summary>
        /// Returns the designator of the wire termination component.
        /// </summary>
        /// <returns>The designator of the wire termination component</returns>
        public override string GetDesignator()
        {
            // Returns the designator as stored on the adapted component, unchanged.
            return AdaptedObject.Designator;
        }
    }
}
