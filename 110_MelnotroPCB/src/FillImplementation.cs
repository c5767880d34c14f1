using Melnotro.Pcb.DataModel.Wrappers;
using RT_PCB;

namespace Melnotro.Pcb
{
    /// <summary>
    /// The managed implementation of a fill: a rectangular primitive of copper, which may be
    /// selected by its expanded outline.
    /// </summary>
    public class FillImplementation : RectangularPrimitiveImplementation
    {
        public FillImplementation(object managedWrapper) : base(managedWrapper)
        {
        }

        public override void InitAfterCreation()
        {
            base.InitAfterCreation();
            ObjectID = TObjectId.eFillObject;
        }

        public bool UseSelectionExpansion { get; set; }

        public override void CopyTo(ContainedObject p, TCopyMode copyMode)
        {
            base.CopyTo(p, copyMode);
            var target = ImplementationOf<FillImplementation>(p);
            if (target != null)
                target.UseSelectionExpansion = UseSelectionExpansion;
        }
    }
}
