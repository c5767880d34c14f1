namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components
{
    /// <summary>
    /// Crimp ferrule component and wire termination component are similar
    /// </summary>
    public class CrimpFerruleComponent : BaseSinglePinComponent
    {
        /// <summary>
        /// Keeps the order in the catalog, and the clone reuses it through this constructor, which
        /// creates no pin.
        /// </summary>
        public CrimpFerruleComponent(int id, int order) : base(id)
        {
            Order = order;
        }

        /// <summary>
        /// Initializes a new instance of the CrimpFerruleComponent class.
        /// </summary>
        /// <param name="id">The logical object identification.</param>
        /// <param name="pinId">The identification of the component pin.</param>
        public CrimpFerruleComponent(int id, int pinId, int order) : base(id, pinId)
        {
            Order = order;
        }

        protected override BaseLogicalObject CreateClone(int id)
        {
            // Uses the constructor that creates no pin, so the recursive cloner can add the copied
            // pin without hitting the single-pin limit.
            return new CrimpFerruleComponent(id, this.Order);
        }
    }
}
