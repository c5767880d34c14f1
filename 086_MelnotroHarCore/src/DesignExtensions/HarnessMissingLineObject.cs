/*
 * Stands for a harness line that has no counterpart in the wiring diagrams, built from a bundle
 * sub-line whose designator and owner it copies; IsCable tells whether that sub-line is cable
 * data.
 */
using Melnotro.Dxp.Interfaces.Attributes;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Design.Interfaces;
using Melnotro.Har.LayoutDrawing.Design;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.Core.DesignExtensions
{
    /// <summary>
    /// Indicates a harness line that cannot be found within wiring diagrams
    /// and must be created.
    /// </summary>
    public class HarnessMissingLineObject : CoreObject, IDesignatorOwner
    {
        private readonly HarnessBundleSubLineData subLineData;
        public string Designator { get; }

        public bool IsCable => subLineData is HarnessCableData;

        public HarnessMissingLineObject([NotNull] HarnessBundleSubLineData subLineData)
            : base(Layer2Id.Create())
        {
            this.subLineData = subLineData;
            // Sub-lines that are not designator owners, or that have a null designator, give an
            // empty string, so Designator is never null.
            Designator = (subLineData as IDesignatorOwner)?.Designator ?? string.Empty;
            // The owner is taken from the sub-line, so this object sits under the same owner as
            // the line it stands for.
            OwnerObject = this.subLineData.OwnerObject;
        }

        protected override string DebuggerDisplay =>
            $"HarnessMissingLineObject {Designator} ({subLineData.Id})";
    }
}
