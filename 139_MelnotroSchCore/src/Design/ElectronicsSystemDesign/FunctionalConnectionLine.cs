/*
 * Represents a connection line in an electronics system design schematic, carrying a fixed
 * designator and instance label. Its first and last junctions serve as the line's two ends. A
 * functional block is attached to whichever end lies on it.
 */
using System.Diagnostics;
using System.Linq;
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Rt_Schematic;

namespace Melnotro.Sch.Core.Design.ElectronicsSystemDesign
{
    [DebuggerDisplay("ESD Connection Line {Designator}")]
    public class FunctionalConnectionLine : Connection
    {
        /// <summary>
        /// The as-cast yields null when the base data does not implement the functional-line
        /// interface.
        /// </summary>
        public ISchDataFunctionalConnectionLine SchData => base.SchData as ISchDataFunctionalConnectionLine;

        public string Designator { get; }

        public string InstanceLabel { get; }

        /// <summary>
        /// Taken from the first and last entries of GetJunctions. Both are null when there are no
        /// junctions, and both are the same junction when there is only one.
        /// </summary>
        public Junction EndJunction1 => GetJunctions().FirstOrDefault();

        public Junction EndJunction2 => GetJunctions().LastOrDefault();

        /// <summary>
        /// A positive width is reduced by one, so a width of 3 gives a size of 2. A zero or
        /// negative width is returned unchanged.
        /// </summary>
        public override TSize ConnectionPointSize =>
            LineWidth > 0 ? LineWidth - 1 : LineWidth;

        public FunctionalConnectionLine(Layer2Id id, string designator, string instanceLabel)
            : base(id)
        {
            Designator = designator;
            InstanceLabel = instanceLabel;
        }

        public FunctionalConnectionLine(FunctionalConnectionLine functionalConnectionLine)
            : base(functionalConnectionLine)
        {
            Designator = functionalConnectionLine.Designator;
            InstanceLabel = functionalConnectionLine.InstanceLabel;
        }

        public override ConnectionType GetConnectionType()
        {
            return ConnectionType.eFunctionalConnectionLine;
        }

        /// <summary>
        /// Connects a <see cref="FunctionalBlock"/> to this line if one of the 
        /// line's end junctions is on the <see cref="FunctionalBlock"/>
        /// </summary>
        public bool ConnectFunctionalBlock(FunctionalBlock functionalBlock, int proximityDelta)
        {
            // The first end is tested first. If both ends lie on the block, only the first end is
            // connected and the method returns true.
            if (functionalBlock.DoesPointLieOnFunctionalBlockSection(EndJunction1.Location, proximityDelta))
            {
                EndJunction1.ConnectPin(functionalBlock.Id);
                return true;
            }

            if (functionalBlock.DoesPointLieOnFunctionalBlockSection(EndJunction2.Location, proximityDelta))
            {
                EndJunction2.ConnectPin(functionalBlock.Id);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only ISchObjectVisitor instances are dispatched to; any other visitor is silently
        /// ignored.
        /// </summary>
        public override void Accept(IObjectVisitor visitor)
        {
            (visitor as ISchObjectVisitor)?.Visit(this);
        }
    }
}
