/*
 * Drives DrcExporter.Export with a document, a document id and a loader that turns the document's
 * full path into a board. Board returns a board whose iterator hands out the given objects one by
 * one, so the exporter sees exactly the violations passed in. The report is checked for its type,
 * each violation's fields and the objects it names. Export gives null when the board has no
 * violations or the loader returns no board.
 */
extern alias exportproject;

using System;
using System.Collections.Generic;
using System.Linq;
using Host;
using RT_PCB;
using RT_Workspace;
using Xunit;
using DrcExporter = exportproject::ExportProject.Drc.DrcExporter;

namespace Melnotro.Tests.ExportProject
{
    /// <summary>
    /// The board's DRC report of the export: its violations (name, rule kind, place, the two objects
    /// they name) under the board document's id, and no report for a board without violations.
    /// </summary>
    public class DrcExporterTests
    {
        /// <summary>
        /// The asserts take a rectangle's centre as its location.
        /// </summary>
        private static Basic.TCoordRect Box(int x1, int y1, int x2, int y2) => new Basic.TCoordRect { x1 = x1, y1 = y1, x2 = x2, y2 = y2 };

        /// <summary>
        /// The descriptor string becomes the related object's name in the report.
        /// </summary>
        private static IPCB_Primitive Primitive(string descriptor, Basic.TCoordRect box) => HostObject.Of<IPCB_Primitive>(new Dictionary<string, Func<object[], object>>
        {
            ["GetState_DescriptorString"] = a => descriptor,
            ["GetState_ObjectIDString"] = a => "Track",
            ["BoundingRectangle"] = a => box,
        });

        private static IPCB_Board Board(params object[] objects)
        {
            // Both iterator handlers share next. FirstPCBObject resets it to 0 so a second walk
            // starts over, and both return null past the end, which ends the walk.
            var next = 0;
            var iterator = HostObject.Of<IPCB_BoardIterator>(new Dictionary<string, Func<object[], object>>
            {
                ["AddFilter_ObjectSet"] = a => null,
                ["AddFilter_AllLayers"] = a => null,
                ["FirstPCBObject"] = a => (next = 0) < objects.Length ? objects[next++] : null,
                ["NextPCBObject"] = a => next < objects.Length ? objects[next++] : null,
            });
            // Any member other than BoardIterator_Create and BoardIterator_Destroy throws
            // NotImplementedException with its name, so an unexpected call on the board fails the
            // test. The destroy handler sets the passed argument to null.
            return (IPCB_Board)HostObject.Of(typeof(IPCB_Board), new Dictionary<string, Func<object[], object>>
            {
                ["BoardIterator_Create"] = a => iterator,
            }, (method, args) => method.Name == "BoardIterator_Destroy" ? args[0] = null : throw new NotImplementedException(method.Name));
        }

        /// <summary>
        /// The document answers only DM_FullPath, which the loader receives as its path.
        /// </summary>
        private static IDocument Document => HostObject.Of<IDocument>(new Dictionary<string, Func<object[], object>> { ["DM_FullPath"] = a => "/boards/Board.PcbDoc" });

        [Fact]
        public void A_board_s_violations_are_reported_with_their_rule_place_and_objects()
        {
            var rule = HostObject.Of<IPCB_Rule>(new Dictionary<string, Func<object[], object>> { ["GetState_RuleKind"] = a => TRuleKind.eRule_Clearance });
            var violation = HostObject.Of<IPCB_Violation>(new Dictionary<string, Func<object[], object>>
            {
                ["GetState_Name"] = a => "Clearance Constraint",
                ["GetState_Description"] = a => "Between Track and Track",
                ["GetState_ShortDescriptorString"] = a => "Clearance",
                ["GetState_Rule"] = a => rule,
                ["GetState_Primitive1"] = a => Primitive("Track T1", Box(0, 0, 100, 10)),
                ["GetState_Primitive2"] = a => null,
                ["BoundingRectangle"] = a => Box(10, 20, 30, 60),
            });
            string asked = null;

            var report = new DrcExporter().Export(Document, "D1", path => { asked = path; return Board(violation); });

            Assert.Equal("/boards/Board.PcbDoc", asked);
            Assert.Equal("DRC", report.Type);
            var reported = report.Violations.Single();
            Assert.Equal("Clearance Constraint", reported.Name);
            Assert.Equal("D1", reported.DocumentId);
            // ErrorKind is the rule kind's enum name as text.
            Assert.Equal(TRuleKind.eRule_Clearance.ToString(), reported.ErrorKind);
            Assert.Equal((20, 40), (reported.Location.X, reported.Location.Y));
            // The second object is missing: only the first is named.
            var related = reported.RelatedObjects.Single();
            Assert.Equal("Track T1", related.Name);
            Assert.Equal((50, 5), (related.Location.X, related.Location.Y));
        }

        [Fact]
        public void A_board_without_violations_or_no_board_gets_no_report()
        {
            Assert.Null(new DrcExporter().Export(Document, "D1", path => Board()));
            // Both an empty board and no board at all give a null report.
            Assert.Null(new DrcExporter().Export(Document, "D1", path => null));
        }
    }
}
