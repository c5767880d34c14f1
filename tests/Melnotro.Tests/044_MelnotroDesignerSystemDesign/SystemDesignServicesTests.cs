using System;
using System.Reflection;
using System.Windows;
using Melnotro.Designer.SdDrawing.Implementation.Data;
using Melnotro.Designer.SdDrawing.Implementation.Math;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Region.VertexEditors;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Melnotro.Designer.SystemDesign.Implementation.Editing;
using Melnotro.Designer.SystemDesign.Infrastructure.SlotMachine;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.HarnessSource;
using Melnotro.Designer.SystemDesign.Services.Move;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Tests.EdpUI;
using RT_SystemDesign.ECO;
using Xunit;

namespace Melnotro.Tests.SystemDesigner
{
    // The editor form's services on a few drawing items (Mono loads the items whose styles it does not touch; the
    // text, border, numbering and alignment services need WPF's colours and text, which it cannot load).
    public class SystemDesignServicesTests
    {
        private readonly CommandContext commands = new CommandContext(null, null);

        // A line and a rectangle over (0,0)-(20,20) turn a quarter counter-clockwise about (10,10) as one step that
        // undoes as one.
        [Fact]
        public void Rotating_turns_the_selection_about_its_centre_as_one_undoable_step()
        {
            var line = new LineDocumentItem(1) { StartPoint = new Point(0, 0), EndPoint = new Point(20, 0) };
            var rectangle = new RectangleDocumentItem(2) { Rect = new Rect(0, 10, 20, 10) };
            var service = new DrawingItemMoveService();

            service.Rotate(new DrawingDocumentItem[] { line, rectangle }, false, commands);

            Assert.Equal((new Point(20, 0), new Point(20, 20)), (line.StartPoint, line.EndPoint));
            Assert.Equal(new Rect(0, 0, 10, 20), rectangle.Rect);
            commands.Undo();
            Assert.Equal((new Point(0, 0), new Point(20, 0)), (line.StartPoint, line.EndPoint));
            Assert.Equal(new Rect(0, 10, 20, 10), rectangle.Rect);
        }

        // The first quadrant's arc, flipped by X about its circle's centre, is the second quadrant's, run the other way
        // round from its mirrored first end.
        [Fact]
        public void Flipping_an_arc_mirrors_its_ends_and_turns_its_direction()
        {
            var arc = new ArcDocumentItem(1)
            {
                CenterPoint = new Point(0, 0), Radius = 10, StartAngle = 0, EndAngle = 90,
                ExtremePoint1 = new Point(10, 0), ExtremePoint2 = new Point(0, 10), MiddlePoint = new Point(7, 7),
            };

            new DrawingItemMoveService().FlipByX(new DrawingDocumentItem[] { arc }, commands);

            Assert.Equal((180.0, 90.0, true), (arc.StartAngle, arc.EndAngle, arc.IsClockwiseAngle));
            Assert.Equal((new Point(-10, 0), new Point(-7, 7)), (arc.ExtremePoint1, arc.MiddlePoint));
        }

        // A vertex typed in at (12,12) moves the square's corner; the change is one command that rolls back.
        [Fact]
        public void A_region_vertex_moves_as_a_command()
        {
            var region = new RegionDocumentItem(1);
            foreach (var point in new[] { new Point(0, 0), new Point(10, 0), new Point(10, 10), new Point(0, 10) })
                region.Segments.Add(new DrawingPolySegment { Kind = PolySegmentKind.Line, Point = point });
            var editor = new VertexEditorsFactory().NewSimpleVertexEditor(region, region.Segments[1], region.Segments[2], region.Segments[3]);

            editor.EditSegments(new Point(12, 12));
            var changes = editor.GetChangedCommands(region);

            Assert.Equal(new Point(12, 12), region.Segments[2].Point);
            Assert.Single(changes).Rollback();
            Assert.Equal(new Point(10, 10), region.Segments[2].Point);
        }

        // An arc ending at the moved vertex keeps its half-turn sweep between its start and the new vertex.
        [Fact]
        public void An_arc_into_a_moved_vertex_keeps_its_sweep()
        {
            var arc = new DrawingPolySegment { Kind = PolySegmentKind.Arc, Point = new Point(10, 0), Center = new Point(5, 0), Radius = 5, Angle1 = 0, Angle2 = 180 };
            var vertex = new DrawingPolySegment { Kind = PolySegmentKind.Line, Point = new Point(0, 0) };

            new VertexEditorsFactory().NewSimpleVertexEditor(null, arc, vertex, arc).EditSegments(new Point(10, 20));

            Assert.Equal((new Point(10, 10), 10.0, 270.0, 90.0), (Round(arc.Center), System.Math.Round(arc.Radius, 6), System.Math.Round(arc.Angle1, 6), System.Math.Round(arc.Angle2 % 360, 6)));
        }

        // The sheet grows 100 taller and its left margin 5 wider: a line keeps its place from the top-left corner.
        [Fact]
        public void Primitives_keep_their_place_from_the_sheets_top_left_corner()
        {
            var line = new LineDocumentItem(1) { StartPoint = new Point(0, 0), EndPoint = new Point(10, 0) };
            var service = new AnchorService();

            service.ApplyAnchorToPrimitive(line, new Vector(50, 100));
            service.ApplyAnchorToPrimitive(line, new Vector(5, 0), new Vector(-7, 0));

            Assert.Equal((new Point(5, 100), new Point(15, 100)), (line.StartPoint, line.EndPoint));
        }

        // A steep segment, (0,0)-(3,100): a click 0.7 beside it at half height hits, measured across it, not along it.
        [Fact]
        public void A_click_just_beside_a_steep_line_hits_it()
        {
            Assert.True(new LineHitTest(new Point(0, 0), new Point(3, 100)).HitTest(new Point(2.2, 50)));
        }

        // Eight slots, 3 and 7 taken: three free in a row are found at 4 to 6, the run round the centre that reaches
        // further right than left.
        [Fact]
        public void A_free_run_round_the_centre_is_found_when_it_reaches_further_on_one_side()
        {
            var slots = new SlotsMachine(8);
            slots.TakeSlots(3, 7);

            Assert.Equal(4, slots.GetEmptySlotsNearestCenter(3));
        }

        // An item moved from definition 10 to 20 keeps its mapping when 10 is removed.
        [Fact]
        public void An_item_remapped_to_another_definition_outlives_the_old_one()
        {
            var map = new DefinitionMap();
            map.AddMapping(1, 10);
            map.AddMapping(1, 20);

            map.RemoveDefinition(10);

            Assert.Equal(20, map.GetDefinitionId(1));
        }

        // The ECO changes a harness's component definition after a reference that is no link: its comment is the
        // reference's design item id, as its design item id is, not the id it held before.
        [Fact]
        public void A_changed_component_definition_takes_its_comment_from_the_reference()
        {
            var definition = new ComponentDefinition(1) { DesignItemId = "CMP-001", Comment = "CMP-001" };
            var reference = HostFake<IDM_SystemDesignComponentDefinition>.Of((name, args) => name == "DM_GetDesignItemId" ? "CMP-002" : "");
            var ecoType = typeof(DefinitionMap).Assembly.GetType("Melnotro.Designer.SystemDesign.Eco.Implementation.EcoImplementer");
            var eco = Activator.CreateInstance(ecoType, BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { null }, null);

            ecoType.GetMethod("UpdateComponent", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(eco, new object[] { reference, definition });

            Assert.Equal(("CMP-002", "CMP-002"), (definition.DesignItemId, definition.Comment));
        }

        // A line whose ends coincide has that point as its middle (the callout's line snap anchors there).
        [Fact]
        public void A_line_of_one_point_has_that_point_as_its_middle()
        {
            Assert.Equal(new Point(3, 4), new MathService().GetLineMiddlePoint(new Point(3, 4), new Point(3, 4)));
        }

        private static Point Round(Point point) => new Point(System.Math.Round(point.X, 6), System.Math.Round(point.Y, 6));
    }
}
