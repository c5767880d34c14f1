/*
 * Maps each object kind to the drawer that renders it. The table is filled once in the static
 * constructor and never changed afterwards, so each listed kind always gets the same drawer
 * instance. Any state a drawer keeps is therefore shared by every object of that kind. Kinds with
 * no entry fall back to a plain DrawGraphObjectBase.
 */
using System.Collections.Generic;
using Melnotro.Sch.Painter.DrawGraphObject;
using Melnotro.Sch.Painter.DrawGraphObject.Harness;
using Rt_Schematic;

namespace Melnotro.Sch.Painter
{
    public static class GraphicsFactory
    {
        /// <summary>
        /// Private and read only through GetGraphicalObjectDrawing once the static constructor has
        /// filled it.
        /// </summary>
        private static readonly Dictionary<TObjectId, IDrawGraphObject> dictionaryDrawing;

        /// <summary>
        /// Runs once before the class is first used. The collection initializer calls Add for each
        /// pair, so listing a kind twice throws; the type then fails to initialise and every later
        /// lookup throws too.
        /// </summary>
        static GraphicsFactory()
        {
            // Several kinds share a drawer class but not an instance. ieSheetLabel and eLabel both
            // use LabelDrawGraphObject, eParameter and eDesignator use
            // SchParameterDrawGraphObject, and the three text kinds each get their own
            // ComplexTextDrawGraphObject.
            dictionaryDrawing = new Dictionary<TObjectId, IDrawGraphObject>
            {
                { TObjectId.eSheet, new DocumentDrawGraphObject() },
                { TObjectId.eRectangle, new RectangleDrawGraphObject() },
                { TObjectId.eLine, new LineDrawGraphObject() },
                { TObjectId.eBusEntry, new BusEntryDrawGraphObject() },
                { TObjectId.eErrorMarker, new ErrorMarkerDrawGraphObject() },
                { TObjectId.eJunction, new JunctionDrawGraphObject() },
                { TObjectId.eSchLib, new SchLibDrawGraphObject() },
                { TObjectId.eRoundRectangle, new RoundRectangleDrawGraphObject() },
                { TObjectId.eArc, new ArcDrawGraphObject() },
                { TObjectId.eEllipticalArc, new EllipticalArcDrawGraphObject() },
                { TObjectId.ePie, new PieDrawGraphObject() },
                { TObjectId.eEllipse, new EllipseDrawGraphObject() },
                { TObjectId.ieSheetLabel, new LabelDrawGraphObject() },
                { TObjectId.eSheetName, new ComplexTextDrawGraphObject() },
                { TObjectId.eSheetFileName, new ComplexTextDrawGraphObject() },
                { TObjectId.eText, new ComplexTextDrawGraphObject() },
                { TObjectId.eParameter, new SchParameterDrawGraphObject() },
                { TObjectId.eDesignator, new SchParameterDrawGraphObject() },
                { TObjectId.ePolygon, new PolygonDrawGraphObject() },
                { TObjectId.ePolyline, new PolyLineDrawGraphObject() },
                { TObjectId.eSchComponent, new SchComponentDrawGraphObject() },
                { TObjectId.eParameterSet, new ParameterSetDrawGraphObject() },
                { TObjectId.eNetLabel, new NetLabelDrawGraphObject() },
                { TObjectId.eWire, new WireDrawGraphObject() },
                { TObjectId.eBus, new BusDrawGraphObject() },
                { TObjectId.eHarnessConnector, new HarnessConnectorDrawGraphObject() },
                { TObjectId.eHarnessEntry, new HarnessEntryDrawGraphObject() },
                { TObjectId.eSheetEntry, new SheetEntryDrawGraphObject() },
                { TObjectId.eSheetSymbol, new SheetSymbolDrawGraphObject() },
                { TObjectId.eTemplate, new TemplateDrawGraphObject() },
                { TObjectId.eTextFrame, new TextFrameDrawGraphObject() },
                { TObjectId.eImage, new ImageDrawGraphObject() },
                { TObjectId.eNote, new NoteDrawGraphObject() },
                { TObjectId.ePort, new PortDrawGraphObject() },
                { TObjectId.eGroup, new GroupDrawGraphObject() },
                { TObjectId.ePowerObject, new PowerObjectDrawGraphObject() },
                { TObjectId.ePin, new PinDrawGraphObject() },
                { TObjectId.eSymbol, new SymbolDrawGraphObject() },
                { TObjectId.eSignalHarness, new SignalHarnessDrawGraphObject() },
                { TObjectId.eNoERC, new NoErcDrawGraphObject() },
                { TObjectId.eBezier, new BezierDrawGraphObject() },
                { TObjectId.eLabel, new LabelDrawGraphObject() },
                { TObjectId.eCrossSheetConnector, new CrossSheetConnectorDrawGraphObject() },
                { TObjectId.eBlanket, new BlanketDrawGraphObject() },
                { TObjectId.eCompileMask, new CompileMaskDrawGraphObject() },
                { TObjectId.eProbe, new ProbeDrawGraphObject() },
                { TObjectId.eConnectionLine, new ConnectionLineDrawGraphObject() },
                { TObjectId.eCommentThread, new CommentThreadDrawGraphObject() },
                { TObjectId.eCommentThreadNote, new CommentThreadNoteDrawGraphObject() },
                { TObjectId.eVirtualParameter, new VirtualParameterDrawGraphObject() },
                { TObjectId.eHarnessWiringDiagram, new HarnessWiringDiagramDrawGraphObject() }, 
				{ TObjectId.eHarnessLayoutDrawing, new HarnessLayoutDrawingDrawGraphObject() }, 
				{ TObjectId.eHarnessComponent, new HarnessComponentDrawGraphObject() }, 
				{ TObjectId.eHarnessWire, new HarnessWireDrawGraphObject() }, 
				{ TObjectId.eHarnessSplice, new HarnessSpliceDrawGraphObject() }, 
				{ TObjectId.eHarnessLayoutLabel, new HarnessLayoutLabelDrawGraphObject() }, 
				{ TObjectId.eHarnessLayoutConnectionPoint, new HarnessLayoutConnectionPointDrawGraphObject() }, 
				{ TObjectId.eHarnessBundle, new HarnessBundleDrawGraphObject() }, 
				{ TObjectId.eHarnessLogicalSignal, new HarnessLogicalSignalDrawGraphObject() }, 
				{ TObjectId.eHarnessPin, new HarnessPinDrawGraphObject() }, 
				{ TObjectId.eHarnessWireLabel, new HarnessWireLabelDrawGraphObject() }, 
				{ TObjectId.eHarnessTwist, new HarnessTwistDrawGraphObject() }, 
				{ TObjectId.eHarnessShield, new HarnessShieldDrawGraphObject() }, 
				{ TObjectId.eHarnessNoConnect, new HarnessNoConnectDrawGraphObject() }, 
				{ TObjectId.eHarnessCable, new HarnessCableDrawGraphObject() }, 
				{ TObjectId.eImageParameter, new ImageParameterDrawGraphObject() },
				{ TObjectId.eHarnessLibrary, new HarnessLibraryDrawGraphObject()},
                { TObjectId.eLineView, new LineViewDrawGraphObject() },
                { TObjectId.eHarnessCovering, new HarnessLayoutCoveringDrawGraphObject() },
                { TObjectId.eHarnessWireBreak, new HarnessWireBreakDrawGraphObject() },
                { TObjectId.eElectronicsSystemDesignDocument, new DrawGraphObject.ElectronicsSystemDesign.ElectronicsSystemDesignDocumentDrawGraphObject() },
                { TObjectId.eFunctionalBlock, new DrawGraphObject.ElectronicsSystemDesign.FunctionalBlockDrawGraphObject() },
                { TObjectId.eFunctionalConnectionLine, new DrawGraphObject.ElectronicsSystemDesign.FunctionalConnectionLineDrawGraphObject() },
                { TObjectId.eFunctionalTextFrame, new DrawGraphObject.ElectronicsSystemDesign.FunctionalTextFrameDrawGraphObject() },
                { TObjectId.eSchematicBlock, new SchematicBlockDrawGraphicalObject() },
                { TObjectId.eReuseSheetSymbol, new ReuseSheetSymbolDrawGraphObject() }
            };
        }

        /// <summary>
        /// Looks up the drawer for objectKind. A kind without an entry gets a new
        /// DrawGraphObjectBase on every call, which is not stored, so unlisted kinds never share an
        /// instance and the table stays as built.
        /// </summary>
        public static IDrawGraphObject GetGraphicalObjectDrawing(TObjectId objectKind)
        {
            if (!dictionaryDrawing.TryGetValue(objectKind, out IDrawGraphObject value))
            {
                // Unlisted kinds are drawn with the base drawer's behaviour rather than causing an
                // error.
                value = new DrawGraphObjectBase();
            }

            return value;
        }
    }
}
