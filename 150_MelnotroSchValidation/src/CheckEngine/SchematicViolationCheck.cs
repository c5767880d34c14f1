/*
 * Base for checks that walk the objects of one schematic as an ISchObjectVisitor. Visit with the
 * schematic data must come before the per-object visits, because it stores the schematic and
 * builds the suppression provider that subclasses read when they report. Each object type has its
 * own empty Visit. The virtual ones are hooks for subclasses; the non-virtual ones keep those
 * types ignored by checks derived from this class.
 */
using JetBrains.Annotations;
using Melnotro.Sch.Core.Compiled;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Design.Device;
using Melnotro.Sch.Core.Design.ElectronicsSystemDesign;
using Melnotro.Sch.Core.Extensions;
using Melnotro.Sch.Core.VariantManagement;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Validation.Checks;
using Label = Melnotro.Sch.Core.Design.Label;

namespace Melnotro.Sch.Validation.CheckEngine
{
    public abstract class SchematicViolationCheck : SchViolationCheck, ISchObjectVisitor
    {
        /// <summary>
        /// Both are replaced each time a schematic is visited, so the per-object visits that follow
        /// see that schematic's data.
        /// </summary>
        protected SchematicData Schematic { get; private set; } = null!;
        protected SuppressionProvider Suppression { get; private set; } = null!;

        protected SchematicViolationCheck(params TErrorKind[] errorKinds)
            : base(errorKinds)
        {
        }

        /// <summary>
        /// Empty hooks for the compiled data and the project; unlike ProjectViolationCheck, this
        /// class stores neither.
        /// </summary>
        public virtual void Visit(CompiledData compiledData)
        {
        }

        public virtual void Visit([NotNull] ProjectData project)
        {
        }

        /// <summary>
        /// Overrides must call this base method. Without it, Schematic and Suppression stay null,
        /// or keep an earlier schematic's values, for the object visits that follow.
        /// </summary>
        public virtual void Visit(SchematicData schematic)
        {
            Schematic = schematic;
            Suppression = SuppressionProvider.CreateSchematicSuppressionProvider(schematic);
        }

        public virtual void Visit(Blanket blanket)
        {
        }

        public virtual void Visit(Bus bus)
        {
        }

        public virtual void Visit(BusEmpty busEmpty)
        {
        }

        public virtual void Visit(BusEntry busEntry)
        {
        }

        public virtual void Visit(CompileMask compileMask)
        {
        }

        public virtual void Visit(CrossSheetConnector crossSheet)
        {
        }

        public virtual void Visit(DifferentialPair diffPair)
        {
        }

        public virtual void Visit(HarnessConnector harnessConnector)
        {
        }

        public virtual void Visit(ManualJunction manualJunction)
        {
        }

        public virtual void Visit(Net net)
        {
        }

        public virtual void Visit(NetEmpty netEmpty)
        {
        }

        public virtual void Visit(NetLabel netLabel)
        {
        }

        public virtual void Visit(NoErc noErc)
        {
        }

        public virtual void Visit(ParameterSet parameterSet)
        {
        }

        public virtual void Visit(Part part)
        {
        }

        public virtual void Visit([NotNull] Port port)
        {
        }

        public virtual void Visit(PowerObject powerObject)
        {
        }

        public virtual void Visit(Probe probe)
        {
        }

        public virtual void Visit(SheetSymbol sheetSymbol)
        {
        }

        public virtual void Visit(SignalHarness signalHarness)
        {
        }

        public virtual void Visit(SignalHarnessEmpty signalHarnessEmpty)
        {
        }

        /// <summary>
        /// This and the next nine Visit methods are not virtual, so subclasses cannot override them
        /// and visits of these types do nothing here.
        /// </summary>
        public void Visit(BaseObject baseObject)
        {
        }

        public void Visit(Polygon polygon)
        {
        }

        public void Visit(NoErcInactive noErcInactive)
        {
        }

        public void Visit(BlanketCollapsed blanketCollapsed)
        {
        }

        public void Visit(CompileMaskCollapsed compileMaskCollapsed)
        {
        }

        public void Visit(Label label)
        {
        }

        public void Visit(Parameter parameter)
        {
        }

        public void Visit(TextFrame textFrame)
        {
        }

        public void Visit(FunctionalBlock functionalBlock)
        {
        }

        public void Visit(FunctionalConnectionLine functionalConnectionLine)
        {
        }

        /// <summary>
        /// These three are virtual again and can be overridden, as MismatchedBusAndWireCheck does
        /// for ConnectionLink.
        /// </summary>
        public virtual void Visit(SchematicBlock schematicBlock)
        {
        }

        public virtual void Visit(ReuseSheetSymbol reuseSheetSymbol)
        {
        }

        public virtual void Visit(ConnectionLink connectionLink)
        {
        }
    }
}
