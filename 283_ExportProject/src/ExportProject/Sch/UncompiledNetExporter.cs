/*
 * Exports wiring for a schematic without compiled connectivity. Each wire, bus or harness on the
 * sheet becomes its own Net, built only from its polyline geometry, with an empty name and
 * identifier and no labels or pins. Nets come first in the result, followed by the free wiring
 * objects that NetExporter collects. Each net takes a render order from the shared delegate.
 */
using ExportProject.Sch.Dto.DrawingObjects;
using ExportProject.Sch.Dto.WiringObjects;

namespace ExportProject.Sch;

using ExportProject.Sch.Dto;
using ExportProject.Utils;

using System.Collections.Generic;
using System;
using SCH;
using SCH_BasicContainerHelper = SCH.ISch_BasicContainerHelper;
using SCH_IteratorHelper = SCH.ISch_IteratorHelper;
using SCH_PolygonHelper = SCH.ISch_PolygonHelper;
using Label = ExportProject.Sch.Dto.DrawingObjects.Label;

public class UncompiledNetExporter : INetExportStrategy
{
    private readonly DesignReviewFontManager fontManager;
    /// <summary>
    /// Supplied by the owning exporter so that render orders continue the sequence used for the
    /// rest of the sheet.
    /// </summary>
    private readonly Func<int> nextRenderOrder;

    public UncompiledNetExporter(DesignReviewFontManager fontManager, Func<int> nextRenderOrder)
    {
        this.fontManager = fontManager;
        this.nextRenderOrder = nextRenderOrder;
    }

    List<WiringObject> INetExportStrategy.ExportWiringObjects(ISch_Document schDocument, IDocument document)
    {
        List<WiringObject> wiringObjects = new List<WiringObject>();

        wiringObjects.AddRange(ExportNets(schDocument));

        wiringObjects.AddRange(NetExporter.ExportFreeWiringObjects(schDocument, fontManager, nextRenderOrder));
        return wiringObjects;
    }

    private List<Net> ExportNets(ISch_Document schDocument)
    {
        List<Net> Nets = new List<Net>();

        ISch_Iterator schIterator = SCH_BasicContainerHelper.SchIterator_Create(schDocument);
        TObjectSet iteratorFilter = new TObjectSet
        {
            TObjectId.eWire,
            TObjectId.eHarness,
            TObjectId.eBus
        };
        SCH_IteratorHelper.AddFilter_ObjectSet(schIterator, iteratorFilter);

        ISch_BasicContainer container = SCH_IteratorHelper.FirstSchObject(schIterator);

        while (container != null)
        {
            // Buses and harnesses are read through the ISch_Wire interface as well; IsBus and
            // IsHarness record which kind each object was.
            ISch_Wire wire = container as ISch_Wire;
            TObjectId objectId = SCH_BasicContainerHelper.GetState_ObjectId(wire);

            List<Segment> wireSegments = CreateWireSegments(wire);

            // An object with fewer than two points yields no segments. It is skipped without
            // producing a net or consuming a render order.
            if (wireSegments.Count == 0)
            {
                container = SCH_IteratorHelper.NextSchObject(schIterator);
                continue;
            }

            Net Net = new Net()
            {
                Id = Guid.NewGuid().ToString(),
                Name = string.Empty,
                UniqueId = wire.GetState_UniqueId(),
                IdentifierString = string.Empty,
                Segments = wireSegments,
                NetLabels = new List<Label>(),
                IsBus = TObjectId.eBus.Equals(objectId),
                IsHarness = TObjectId.eHarness.Equals(objectId),
                RenderOrder = nextRenderOrder(),
                Pins = new List<PointDto>()
            };

            Nets.Add(Net);
            container = SCH_IteratorHelper.NextSchObject(schIterator);
        }

        SCH_BasicContainerHelper.SchIterator_Destroy(schDocument, ref schIterator);

        return Nets;
    }

    /// <summary>
    /// Splits the vertex list into consecutive segments, so n points give n - 1 segments. For
    /// example, points (0,0), (10,0) and (10,5) give (0,0)-(10,0) and (10,0)-(10,5). Every segment
    /// gets the same style built from the object's line width. IsWire is true only for wire
    /// objects, and false for buses and harnesses.
    /// </summary>
    private List<Segment> CreateWireSegments(ISch_Wire wire)
    {
        List<Segment> wireSegments = new List<Segment>();
        Polygon wirePolygon = SchematicGraphicalObjectExporter.PolygonGraphics(wire);

        for (int i = 0; i < wirePolygon.Points.Count - 1; i++)
        {
            PointDto currentPoint = wirePolygon.Points[i];
            PointDto nextPoint = wirePolygon.Points[i + 1];
            wireSegments.Add(new Segment
            {
                X1 = currentPoint.X,
                Y1 = currentPoint.Y,
                X2 = nextPoint.X,
                Y2 = nextPoint.Y,
                IsWire = TObjectId.eWire.Equals(SCH_BasicContainerHelper.GetState_ObjectId(wire)),
                Style = SchematicGraphicalObjectExporter.ParseStyle(
                    wire, true,
                    SCH_PolygonHelper.GetState_LineWidth(wire).ToString())
            });
        }

        return wireSegments;
    }
}
