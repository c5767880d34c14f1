using System.Collections.Generic;
using Melnotro.Sch.Painter.DrawGraphObject;
using Melnotro.Sch.Painter.DrawGraphObject.Harness;
using Rt_Schematic;

namespace Melnotro.Sch.Painter
{
    /// <summary>
    /// Maps each object kind to its renderer.
    /// </summary>
    public static class GraphicsFactory
    {
        /// <summary>
        /// Renderer instances are shared by every object of a kind across all calls, so renderers
        /// must hold no per-object state. The map is filled only in the static constructor and only
        /// read afterwards.
        /// </summary>
        private static readonly Dictionary<TObjectId, IDrawGraphObject> dictionaryDrawing;

        static GraphicsFactory()
        {
            // Some kinds share a renderer type, such as labels, texts and parameters, but each
            // entry holds its own instance.
            dictionaryDrawing = new Dictionary<TObjectId, IDrawGraphObject>
            {
                { TObjectId.ieDocument, new DocumentDrawGraphObject() },
                { TObjectId.ieRectangle, new RectangleDrawGraphObject() },
                { TObjectId.ieLine, new LineDrawGraphObject() },
                { TObjectId.ieBusEntry, new BusEntryDrawGraphObject() },
                { TObjectId.ieErrorMarker, new ErrorMarkerDrawGraphObject() },
                { TObjectId.ieJunction, new JunctionDrawGraphObject() },
                { TObjectId.ieSchLib, new SchLibDrawGraphObject() },
                { TObjectId.ieRoundRectangle, new RoundRectangleDrawGraphObject() },
                { TObjectId.ieArc, new ArcDrawGraphObject() },
                { TObjectId.ieEllipticalArc, new EllipticalArcDrawGraphObject() },
                { TObjectId.iePie, new PieDrawGraphObject() },
                { TObjectId.ieEllipse, new EllipseDrawGraphObject() },
                { TObjectId.ieSheetLabel, new LabelDrawGraphObject() },
                { TObjectId.ieSheetName, new ComplexTextDrawGraphObject() },
                { TObjectId.ieSheetFileName, new ComplexTextDrawGraphObject() },
                { TObjectId.ieText, new ComplexTextDrawGraphObject() },
                { TObjectId.ieParameter, new SchParameterDrawGraphObject() },
                { TObjectId.ieDesignator, new SchParameterDrawGraphObject() },
                { TObjectId.iePolygon, new PolygonDrawGraphObject() },
                { TObjectId.ieSymbolPolyline, new PolyLineDrawGraphObject() },
                { TObjectId.ieComponent, new SchComponentDrawGraphObject() },
                { TObjectId.ieSymbolParamaterSet, new ParameterSetDrawGraphObject() },
                { TObjectId.ieNetLabel, new NetLabelDrawGraphObject() },
                { TObjectId.ieWire, new WireDrawGraphObject() },
                { TObjectId.ieBus, new BusDrawGraphObject() },
                { TObjectId.ieHarnessConnector, new HarnessConnectorDrawGraphObject() },
                { TObjectId.ieHarnessEntry, new HarnessEntryDrawGraphObject() },
                { TObjectId.ieSheetEntry, new SheetEntryDrawGraphObject() },
                { TObjectId.ieSheetSymbol, new SheetSymbolDrawGraphObject() },
                { TObjectId.ieTemplate, new TemplateDrawGraphObject() },
                { TObjectId.ieTextFrame, new TextFrameDrawGraphObject() },
                { TObjectId.ieLogo, new ImageDrawGraphObject() },
                { TObjectId.ieNote, new NoteDrawGraphObject() },
                { TObjectId.iePort, new PortDrawGraphObject() },
                { TObjectId.ieGroup, new GroupDrawGraphObject() },
                { TObjectId.iePowerObject, new PowerObjectDrawGraphObject() },
                { TObjectId.iePin, new PinDrawGraphObject() },
                { TObjectId.ieSymbol, new SymbolDrawGraphObject() },
                { TObjectId.ieSignalHarness, new SignalHarnessDrawGraphObject() },
                { TObjectId.ieNoERC, new NoErcDrawGraphObject() },
                { TObjectId.ieCubicBezier, new BezierDrawGraphObject() },
                { TObjectId.ieLabel, new LabelDrawGraphObject() },
                { TObjectId.ieSignalGround, new CrossSheetConnectorDrawGraphObject() },
                { TObjectId.ieBlanket, new BlanketDrawGraphObject() },
                { TObjectId.ieCompileMask, new CompileMaskDrawGraphObject() },
                { TObjectId.ieLogicalProbe, new ProbeDrawGraphObject() },
                { TObjectId.ieThinLine, new ConnectionLineDrawGraphObject() },
                { TObjectId.ieCommentThread, new CommentThreadDrawGraphObject() },
                { TObjectId.ieCommentThreadNote, new CommentThreadNoteDrawGraphObject() },
                { TObjectId.ieParameterVirtual, new VirtualParameterDrawGraphObject() },
                { TObjectId.ieHarnessWiringDiagram, new HarnessWiringDiagramDrawGraphObject() }, 
				{ TObjectId.ieHarnessLayoutDrawing, new HarnessLayoutDrawingDrawGraphObject() }, 
				{ TObjectId.ieHarnessLayoutComponent, new HarnessComponentDrawGraphObject() }, 
				{ TObjectId.ieHarnessLayoutWire, new HarnessWireDrawGraphObject() }, 
				{ TObjectId.ieHarnessLayoutSplice, new HarnessSpliceDrawGraphObject() }, 
				{ TObjectId.ieHarnessLayoutLabel, new HarnessLayoutLabelDrawGraphObject() }, 
				{ TObjectId.ieHarnessConnectionPoint, new HarnessLayoutConnectionPointDrawGraphObject() }, 
				{ TObjectId.ieHarnessBundle, new HarnessBundleDrawGraphObject() }, 
				{ TObjectId.ieHarnessLogicalSignal, new HarnessLogicalSignalDrawGraphObject() }, 
				{ TObjectId.ieHarnessPin, new HarnessPinDrawGraphObject() }, 
				{ TObjectId.ieHarnessWireLabel, new HarnessWireLabelDrawGraphObject() }, 
				{ TObjectId.ieHarnessTwist, new HarnessTwistDrawGraphObject() }, 
				{ TObjectId.ieHarnessShield, new HarnessShieldDrawGraphObject() }, 
				{ TObjectId.ieHarnessNoConnect, new HarnessNoConnectDrawGraphObject() }, 
				{ TObjectId.ieHarnessCable, new HarnessCableDrawGraphObject() }, 
				{ TObjectId.ieImageParameter, new ImageParameterDrawGraphObject() },
				{ TObjectId.ieHarnessLibrary, new HarnessLibraryDrawGraphObject()},
                { TObjectId.ieLineView, new LineViewDrawGraphObject() },
                { TObjectId.ieHarnessLayoutCovering, new HarnessLayoutCoveringDrawGraphObject() },
                { TObjectId.ieHarnessWireBreak, new HarnessWireBreakDrawGraphObject() },
                { TObjectId.ieFunctionalBlockContainer, new DrawGraphObject.ElectronicsSystemDesign.ElectronicsSystemDesignDocumentDrawGraphObject() },
                { TObjectId.ieFunctionalBlock, new DrawGraphObject.ElectronicsSystemDesign.FunctionalBlockDrawGraphObject() },
                { TObjectId.ieFunctionalBlockConnectionLine, new DrawGraphObject.ElectronicsSystemDesign.FunctionalConnectionLineDrawGraphObject() },
                { TObjectId.ieFunctionalBlockTextFrame, new DrawGraphObject.ElectronicsSystemDesign.FunctionalTextFrameDrawGraphObject() },
                { TObjectId.ieSchematicBlock, new SchematicBlockDrawGraphicalObject() },
                { TObjectId.ieReuseSheetSymbol, new ReuseSheetSymbolDrawGraphObject() }
            };
        }

        public static IDrawGraphObject GetGraphicalObjectDrawing(TObjectId objectKind)
        {
            if (!dictionaryDrawing.TryGetValue(objectKind, out IDrawGraphObject value))
            {
                value = new DrawGraphObjectBase();
            }

            return value;
        }
    }
}
