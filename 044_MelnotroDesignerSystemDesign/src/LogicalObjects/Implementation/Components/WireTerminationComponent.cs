namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components
{
    /// <summary>
    /// Wire termination component and crimp ferrule component are similar
    /// </summary>
    public class WireTerminationComponent : BaseSinglePinComponent
    {
        /// <summary>
        /// This pinless constructor is the one used for cloning, and Order must be passed in here
        /// because Assign does not copy it.
        /// </summary>
        public WireTerminationComponent(int id, int order) : base(id)
        {
            Order = order;
        }

        /// <summary>
        /// Initializes a new instance of the WireTerminationComponent class.
        /// </summary>
        /// <param name="id">The logical object identification.</param>
        /// <param name="pinId">The identification of the component pin.</param>
        public WireTerminationComponent(int id, int pinId, int order) : base(id, pinId)
        {
            // Sets Order after the base constructor has run, because Order is init-only and is
            // left unset by the base.
            Order = order;
        }

        protected override BaseLogicalObject CreateClone(int id)
        {
            // Keeps Order and starts with no pin, so the cloned pin is attached later.
            return new WireTerminationComponent(id, this.Order);
        }
    }
}
