/*
 * Copies a schematic object by double dispatch. The object's Accept calls the Visit overload for
 * its concrete type, that overload builds a new instance with the type's copy constructor and
 * stores it in one field, and GetObject then returns it. So a caller must call Accept first and
 * GetObject afterwards. Each visit overwrites the field, so an instance holds only the last copy.
 * Visiting a Parameter stores null instead of a copy.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Design.ElectronicsSystemDesign;
using Melnotro.Sch.Layer2Base.Design.Interfaces;

namespace Melnotro.Sch.Core.DesignUtils
{
    public class CopyVisitor : ISchObjectVisitor
    {
        /// <summary>
        /// Returns whatever the latest Visit stored. This is null if nothing has been visited yet
        /// or if the last object visited was a Parameter.
        /// </summary>
        public SchematicObject GetObject()
        {
            return schObject;
        }
        
        public void Visit(Blanket blanket)
        {
            // How deep the copy goes is decided by each type's copy constructor, not by this
            // class.
            schObject = new Blanket(blanket);
        }

        public void Visit(Bus bus)
        {
            schObject = new Bus(bus);
        }

        public void Visit(BusEmpty busEmpty)
        {
            schObject = new BusEmpty(busEmpty);
        }

        public void Visit(BusEntry busEntry)
        {
            schObject = new BusEntry(busEntry);
        }

        public void Visit(CompileMask compileMask)
        {
            schObject = new CompileMask(compileMask);
        }

        public void Visit(CrossSheetConnector crossSheet)
        {
            schObject = new CrossSheetConnector(crossSheet);
        }

        public void Visit(DifferentialPair diffPair)
        {
            schObject = new DifferentialPair(diffPair);
        }

        public void Visit(HarnessConnector harnessConnector)
        {
            schObject = new HarnessConnector(harnessConnector);
        }

        public void Visit(ManualJunction manualJunction)
        {
            schObject = new ManualJunction(manualJunction);
        }

        public void Visit(Net net)
        {
            schObject = new Net(net);
        }

        public void Visit(NetEmpty netEmpty)
        {
            schObject = new NetEmpty(netEmpty);
        }

        public void Visit(NetLabel netLabel)
        {
            schObject = new NetLabel(netLabel);
        }

        public void Visit(NoErc noErc)
        {
            schObject = new NoErc(noErc);
        }

        public void Visit(ParameterSet parameterSet)
        {
            schObject = new ParameterSet(parameterSet);
        }

        public void Visit(Part part)
        {
            schObject = new Part(part);
        }

        public void Visit(Port port)
        {
            schObject = new Port(port);
        }

        public void Visit(PowerObject powerObject)
        {
            schObject = new PowerObject(powerObject);
        }

        public void Visit(Probe probe)
        {
            schObject = new Probe(probe);
        }

        public void Visit(SheetSymbol sheetSymbol)
        {
            schObject = new SheetSymbol(sheetSymbol);
        }

        public void Visit(SignalHarness signalHarness)
        {
            schObject = new SignalHarness(signalHarness);
        }

        public void Visit(SignalHarnessEmpty signalHarnessEmpty)
        {
            schObject = new SignalHarnessEmpty(signalHarnessEmpty);
        }

        /// <summary>
        /// This overload is chosen only when the runtime type passed to Accept maps to BaseObject,
        /// so derived types that have their own overload are copied as their own type.
        /// </summary>
        public void Visit(BaseObject baseObject)
        {
            schObject = new BaseObject(baseObject);
        }

        public void Visit(Polygon polygon)
        {
            schObject = new Polygon(polygon);
        }

        public void Visit(NoErcInactive noErcInactive)
        {
            schObject = new NoErcInactive(noErcInactive);
        }

        public void Visit(BlanketCollapsed blanketCollapsed)
        {
            schObject = new BlanketCollapsed(blanketCollapsed);
        }

        public void Visit(CompileMaskCollapsed compileMaskCollapsed)
        {
            schObject = new CompileMaskCollapsed(compileMaskCollapsed);
        }

        public void Visit(Label label)
        {
            schObject = new Label(label);
        }

        public void Visit(Parameter parameter)
        {
            // Parameters are not copied: the result is null, so SchematicUtils.MakeCopy returns
            // null for a Parameter and callers have to handle that.
            schObject = null;
        }

        public void Visit(TextFrame textFrame)
        {
            schObject = new TextFrame(textFrame);
        }

        public void Visit(FunctionalBlock functionalBlock)
        {
            schObject = new FunctionalBlock(functionalBlock);
        }

        public void Visit(FunctionalConnectionLine functionalConnectionLine)
        {
            schObject = new FunctionalConnectionLine(functionalConnectionLine);
        }

        public void Visit(SchematicBlock schematicBlock)
        {
            schObject = new SchematicBlock(schematicBlock);
        }

        public void Visit(ReuseSheetSymbol reuseSheetSymbol)
        {
            schObject = new ReuseSheetSymbol(reuseSheetSymbol);
        }

        /// <summary>
        /// This field is the only state. It is written by every Visit and read by GetObject, so one
        /// visitor used for several objects keeps just the last result.
        /// </summary>
        private SchematicObject schObject;
    }
}
