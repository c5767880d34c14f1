/*
 * Exercises three data model parts on their own: the schematic block drag controller's stagger
 * hook preparation, reached by reflection, on a controller given one wire and no block; union-mode
 * snippet creation with a hit test and view configured with no members; and the JSON round trip of
 * a harness reference object. The static constructor fixes the code page and standalone context
 * once, and NewSheet and NewSnippetPath give each test fresh objects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Melnotro.Edp.Interfaces.SchematicInterfaces.ReferenceObjects;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils.TextReference;
using Melnotro.Tests.GalroZo;
using RT_ClientServerInterface;
using rt_basic;
using Rt_Schematic;
using SCHInterfaces;
using Xunit;

namespace Melnotro.Tests.SchDataModel
{
    /// <summary>
    /// Wires dragged beside schematic blocks, snippets made from a sheet and text references to harness objects.
    /// </summary>
    public class SchDataModelWiresMendTests
    {
        static SchDataModelWiresMendTests()
        {
            // The serializers write text in the Windows code page, which the data model asks
            // kernel32 for; under Mono the test gives that answer.
            typeof(DXP.Utils).GetField("encodingACP", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                .SetValue(null, new Lazy<System.Text.Encoding>(() => System.Text.Encoding.GetEncoding(1252)));
            ProcessContext.Context = Context.Standalone;
            ModelContext.Init();
        }

        /// <summary>
        /// Creates a sheet data object with imperial defaults and wraps it in the engine document
        /// the factory makes for that data.
        /// </summary>
        private static ISchDocument NewSheet()
        {
            var data = (Melnotro.Sch.Interfaces.Objects.ISchDataSheet)Melnotro.Sch.DataModel.SchDataModel.Instance.CreateDataModelObject(null, TObjectId.eSheet);
            data.SetDefault(TUnitSystem.eImperial);
            return (ISchDocument)ObjectsFactory.Instance.CreateObjectByDataObject(data, TUnitSystem.eImperial);
        }

        /// <summary>
        /// The GUID in N form, 32 hex digits without dashes, keeps every snippet path unique within
        /// the temp folder.
        /// </summary>
        private static string NewSnippetPath() => Path.Combine(Path.GetTempPath(), "snippet-" + Guid.NewGuid().ToString("N") + ".SchDoc");

        [Fact]
        public void A_schematic_block_wire_gives_stagger_hooks_when_no_block_was_prepared()
        {
            // The controller type is looked up by name with throwOnError set, and Activator is
            // allowed to use a nonpublic constructor.
            var controllerType = typeof(ModelContext).Assembly.GetType("Melnotro.Sch.DataModel.ObjectDragger.DragGroupDelphiSchematicBlockController", true);
            var controller = Activator.CreateInstance(controllerType, true);
            var wire = (SchWire)ObjectsFactory.Instance.CreateObjectById(TObjectId.eWire);
            // Vertex indices start at 1: this makes a horizontal wire from (1000,1000) to
            // (3000,1000).
            wire.SetState_VerticesCount(2);
            wire.SetState_Vertex(1, new TLocation { X = 1000, Y = 1000 });
            wire.SetState_Vertex(2, new TLocation { X = 3000, Y = 1000 });
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            controllerType.GetMethod("AddAffectedWire", flags).Invoke(controller, new object[] { wire });

            var error = Record.Exception(() => controllerType.GetMethod("PrepareSchematicBlockStaggerHooks", flags).Invoke(controller, null));

            // Reflection wraps a thrown exception in TargetInvocationException, so the inner
            // exception is checked whenever there is one.
            Assert.Null(error?.InnerException ?? error);
        }

        [Fact]
        public void A_union_snippet_from_a_click_on_nothing_ends()
        {
            var manager = new SnippetManager
            {
                SchematicUtils = HostObject.Of<ISchematicUtils>(new Dictionary<string, Func<object[], object>>
                {
                    ["CreateAccessibleObjectsHitTest_Basic"] = a => HostObject.Of<ISchHitTest>(new Dictionary<string, Func<object[], object>>()),
                }),
            };
            var sheet = NewSheet();
            var view = HostObject.Of<ISCH_GraphicalViewInterface>(new Dictionary<string, Func<object[], object>>());

            // Running on a worker keeps a call that never returns from hanging the test: WaitAny
            // gives 0 once creation ends and -1 after 20 seconds.
            var creation = Task.Run(() => manager.CreateSnippetFile(sheet, view, NewSnippetPath(), TSnippetCreationMode.eSnippetCreationMode_UnionObjects, true));

            // The prompt has one try: the call ends, whatever it then returns.
            Assert.Equal(0, Task.WaitAny(new Task[] { creation }, TimeSpan.FromSeconds(20)));
        }

        [Fact]
        public void A_harness_reference_id_with_its_document_separator_reads_back()
        {
            var manager = new HarnessReferenceObjectManager(null);

            // In C# source the handle is D1, one backslash, then H7, and that backslash must
            // survive the JSON round trip.
            var json = manager.GetJsonByReferenceObject(new ReferenceObject(ReferenceObjectType.ConnNet, "D1\\H7"));
            var read = manager.GetReferenceObjectByJson(json);

            Assert.Equal("D1\\H7", read.SchHandle);
            Assert.Equal(ReferenceObjectType.ConnNet, read.ObjectType);
        }
    }
}
