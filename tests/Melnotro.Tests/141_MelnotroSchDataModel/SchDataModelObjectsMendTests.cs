/*
 * Builds engine objects through ObjectsFactory and checks three behaviours: where
 * ResetAllSchParametersPosition puts a component's designator when a shown hidden pin lies outside
 * the body, which version notes a harness layout drawing writes in its before-export event, and
 * how GraphicallyInvalidateReferenceItems treats its text frames' reference items. The static
 * constructor sets the standalone context once, and each test builds its own objects.
 */
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Harness;
using Melnotro.Sch.DataModel.EngineObjects.Utils.TextReference;
using Melnotro.Sch.DataModel.Events;
using Melnotro.Sch.HTMLReports.FileVersionInfo;
using Melnotro.Sch.Interfaces.Objects;
using System.Linq;
using Autofac;
using rt_basic;
using Rt_Schematic;
using SCHInterfaces;
using Xunit;

namespace Melnotro.Tests.SchDataModel
{
    /// <summary>
    /// Engine objects of the data model: a component's autopositioned designator, the file version
    /// notes a harness layout drawing records when it is saved, its text frames' reference items.
    /// </summary>
    public class SchDataModelObjectsMendTests
    {
        static SchDataModelObjectsMendTests()
        {
            // The context is set before ModelContext.Init is called, the same order the other data
            // model test classes use.
            ProcessContext.Context = Context.Standalone;
            ModelContext.Init();
        }

        [Fact]
        public void A_hidden_pin_shown_on_its_component_does_not_move_the_autopositioned_designator()
        {
            SheetFileTests.MeasureTextsEmpty();
            var component = (SchComponent)ObjectsFactory.Instance.CreateObjectById(TObjectId.eSchComponent);
            var body = (IRectangle)ObjectsFactory.Instance.CreateObjectById(TObjectId.eRectangle);
            // The body spans (0,0) to (1000000,1000000) and belongs to part 1, the same part as
            // the pin.
            body.SetState_Location(new TLocation { X = 0, Y = 0 });
            body.SetState_Corner(new TLocation { X = 1000000, Y = 1000000 });
            body.SetState_OwnerPartId(1);
            component.AddSchObject((ISch_BasicContainer)body);
            // A hidden pin above the body, which the component is set to show.
            var pin = (ISchPin)ObjectsFactory.Instance.CreateObjectById(TObjectId.ePin);
            // The pin sits far above and left of the body, at Y 5000000, so counting it would lift
            // the designator well above the body's top.
            pin.SetState_Location(new TLocation { X = -5000000, Y = 5000000 });
            pin.SetState_OwnerPartId(1);
            pin.SetState_IsHidden(true);
            component.AddSchObject((ISch_BasicContainer)pin);
            component.SetState_ShowHiddenPins(true);

            component.ResetAllSchParametersPosition();

            var location = component.GetState_SchDesignator().GetState_Location();
            // The expected point is the body's left edge and top, X 0 and Y 1000000, as if the pin
            // were not there.
            Assert.Equal((0, 1000000), (location.X, location.Y));
        }

        [Fact]
        public void A_layout_drawing_records_the_covering_length_note_only_when_a_covering_has_a_physical_length()
        {
            // Registers the core's ImplementedFileVersion instance as IImplementedFileVersionInfo
            // and updates the shared container before the drawing is exported.
            var builder = Melnotro.Sch.Base.Utils.IoCProvider.GetBuilder();
            builder.RegisterInstance(Melnotro.Sch.Core.FileVersionInfo.ImplementedFileVersion.Instance).As<Melnotro.Sch.Interfaces.Core.IImplementedFileVersionInfo>();
            Melnotro.Sch.Base.Utils.IoCProvider.SetOrUpdateContainer(builder);
            var drawing = (SchHarnessLayoutDrawing)ObjectsFactory.Instance.CreateObjectById(TObjectId.eHarnessLayoutDrawing);
            var covering = (SchHarnessLayoutCovering)ObjectsFactory.Instance.CreateObjectById(TObjectId.eHarnessCovering);
            drawing.AddSchObject(covering);
            string SavedNotes()
            {
                // Each call raises a fresh V5 before-export event and then unpacks the version
                // info stored on the drawing's data document, so the two checks see separate
                // exports.
                drawing.HandleBeforeExportEvent(new SchDataImportExportEvent(RT_SchDataModel.TFileFormatVersion.FFV_V5));
                return FileVersionInfoUtils.Unpack(((ISchDataDocument)drawing.GetDataObject()).GetFileVersionInfo());
            }

            Assert.DoesNotContain("covering length", SavedNotes());
            // Giving the covering a physical start point distance of 1000000 is the only change
            // between the two exports.
            covering.SetState_PhysicalStartPointDistance(1000000);
            Assert.Contains("covering length", SavedNotes());
        }

        [Fact]
        public void Invalidating_a_harness_documents_reference_items_rebuilds_them_in_every_text_frame()
        {
            var drawing = (SchHarnessLayoutDrawing)ObjectsFactory.Instance.CreateObjectById(TObjectId.eHarnessLayoutDrawing);
            // Select is lazy; ToList makes each frame be created, added, checked and given its
            // item, in that order, before the invalidation.
            var frames = new[] { "first", "second", "third" }.Select(text =>
            {
                var frame = (SchTextFrame)ObjectsFactory.Instance.CreateObjectById(TObjectId.eTextFrame);
                frame.SetState_Text(text);
                drawing.AddSchObject(frame);
                // Painted once, holding the item it then referred to.
                frame.CheckAndReportIfContainsAnyReferenceItems();
                // The item refers to W1 in H1 as a net, text that none of the frames holds.
                frame.AddTextReferenceItem(new TextReferenceItem(new TRect(), new Basic.TPoint(), "W1", "W1", false, false, "H1", RT_Workspace.TWorkspaceObjectId.eIdNet));
                return frame;
            }).ToList();
            // The first frame was just repainted after a mouse move: it reports its item as it stands.
            frames[0].SetState_RepaintAfterMouseMove(true);

            drawing.GraphicallyInvalidateReferenceItems();

            // The others no longer refer to anything: their items are rebuilt from their text.
            Assert.Equal(new[] { 1, 0, 0 }, frames.Select(frame => frame.GetState_TextReferenceItemCount()));
        }
    }
}
