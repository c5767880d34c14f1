/*
 * Round-trips schematic sheets through the data model's V5 file format, using both the JSON and
 * the ASCII serializer, and checks that the objects and their properties come back. The static
 * constructor fixes the text code page and the process context once per run. Each test builds a
 * sheet with NewSheet, fills it, and hands it to SaveAndLoad, which exports to a file and imports
 * into a second fresh sheet. MeasureTextsEmpty is shared with other test classes that need texts
 * measured without fonts.
 */
using System.IO;
using System.Linq;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.ImportExport.EventHandlers;
using Melnotro.Sch.DataModel.Iterator;
using Melnotro.Sch.Interfaces.Objects;
using rt_basic;
using RT_SchDataModel;
using Rt_Schematic;
using RT_Workspace;
using Autofac;
using Xunit;

namespace Melnotro.Tests.SchDataModel
{
    /// <summary>
    /// A sheet saved through the data model's V5 file format and its JSON serializer, and loaded back.
    /// </summary>
    public class SheetFileTests
    {
        static SheetFileTests()
        {
            // The serializers write text in the Windows code page, which the data model asks
            // kernel32 for; under Mono the test gives that answer.
            typeof(DXP.Utils).GetField("encodingACP", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                .SetValue(null, new System.Lazy<System.Text.Encoding>(() => System.Text.Encoding.GetEncoding(1252)));
            // The context is set before ModelContext.Init runs. Other test classes run this static
            // constructor to get the same state.
            ProcessContext.Context = Context.Standalone;
            ModelContext.Init();
        }

        /// <summary>
        /// The one shared data model instance; every object in these tests is created through it.
        /// </summary>
        private static readonly Melnotro.Sch.DataModel.SchDataModel Model = Melnotro.Sch.DataModel.SchDataModel.Instance;

        /// <summary>
        /// Both wrappers only choose the serializer; the path comes from the caller, and the format
        /// version is always V5.
        /// </summary>
        private static ISchDataSheet SaveAndLoadAsJson(ISchDataSheet sheet, string path) => SaveAndLoad(sheet, path, TSerializerType.eSerializeParamJSON);

        private static ISchDataSheet SaveAndLoadAsAscii(ISchDataSheet sheet, string path) => SaveAndLoad(sheet, path, TSerializerType.eSerializeAsciiArray);

        /// <summary>
        /// Exports with the V5 save handler, then imports the same file into a new default sheet
        /// with the load handler. The error text of either step becomes the assertion message. The
        /// returned sheet is filled only from the file, so whatever it holds came through the round
        /// trip.
        /// </summary>
        private static ISchDataSheet SaveAndLoad(ISchDataSheet sheet, string path, TSerializerType serializerType)
        {
            Assert.True(Model.ExportObject(sheet, path, serializerType, TFileFormatVersion.FFV_V5, new SchSheetV5SaveEventHandler(false), out var error), error);
            var loaded = NewSheet();
            Assert.True(Model.ImportObject(loaded, path, serializerType, TFileFormatVersion.FFV_V5, new SchSheetV5LoadEventHandler(false), out error), error);
            return loaded;
        }

        /// <summary>
        /// Gives a unique temp name with the .SchDoc extension; these files are left in the temp
        /// folder.
        /// </summary>
        private static string NewAsciiPath() => Path.Combine(Path.GetTempPath(), "ascii-" + System.Guid.NewGuid().ToString("N") + ".SchDoc");

        /// <summary>
        /// Texts are measured by the painter's WPF fonts, which Mono lacks: here they measure empty.
        /// </summary>
        internal static void MeasureTextsEmpty()
        {
            // Registers a fake IStringSizeCalculator whose GetStringBounds answers a default
            // TCoordRect for every text. This lets code that lays out designators and pin names
            // run. Tests that build components call it first.
            var builder = Melnotro.Sch.Base.Utils.IoCProvider.GetBuilder();
            builder.RegisterInstance(Melnotro.Tests.GalroZo.HostObject.Of<IStringSizeCalculator>(new System.Collections.Generic.Dictionary<string, System.Func<object[], object>>
            {
                ["GetStringBounds"] = a => new Basic.TCoordRect(),
            })).As<IStringSizeCalculator>();
            Melnotro.Sch.Base.Utils.IoCProvider.SetOrUpdateContainer(builder);
        }

        /// <summary>
        /// Every sheet, both the one saved and the one loaded into, gets imperial defaults, so both
        /// sides start from the same settings.
        /// </summary>
        private static ISchDataSheet NewSheet()
        {
            var sheet = (ISchDataSheet)Model.CreateDataModelObject(null, TObjectId.eSheet);
            sheet.SetDefault(TUnitSystem.eImperial);
            return sheet;
        }

        [Fact]
        public void A_sheet_saved_as_json_loads_back_with_its_objects()
        {
            var sheet = NewSheet();
            var junction = (ISchDataJunction)Model.CreateDataModelObject(null, TObjectId.eJunction);
            // Only Y is checked after loading; the junction is locked so that it is read back at
            // all.
            junction.SetLocation(new TLocation { X = 1200000, Y = 3400000 });
            junction.SetLocked(true);
            sheet.AddEx(junction);
            // A junction left unlocked is one the wiring places itself: it is not read back.
            sheet.AddEx(Model.CreateDataModelObject(null, TObjectId.eJunction));
            var rectangle = (ISchDataRectangle)Model.CreateDataModelObject(null, TObjectId.eRectangle);
            rectangle.SetCorner(new TLocation { X = 5000000, Y = 6000000 });
            rectangle.SetIsSolid(true);
            sheet.AddEx(rectangle);
            // GetTempFileName creates an empty file under a .tmp name, and the export then
            // overwrites it.
            var path = Path.GetTempFileName();

            var loaded = SaveAndLoadAsJson(sheet, path);

            // The JSON serializer writes a top-level array, so the text must open with a bracket
            // once leading whitespace is trimmed.
            Assert.StartsWith("[", File.ReadAllText(path).TrimStart());
            // The iterator walks the loaded sheet's objects; Single on the junctions shows that
            // only the locked one came back.
            var objects = new SchDataIterator(loaded).ToList();
            Assert.Equal(3400000, objects.OfType<ISchDataJunction>().Single().GetLocation().Y);
            Assert.Equal(6000000, objects.OfType<ISchDataRectangle>().Single().GetCorner().Y);
            Assert.True(objects.OfType<ISchDataRectangle>().Single().GetIsSolid());
        }
    
        [Fact]
        public void A_sheet_saved_as_ascii_loads_back_its_objects()
        {
            var sheet = NewSheet();
            var wire = (ISchDataWire)Model.CreateDataModelObject(null, TObjectId.eWire);
            // A wire with two vertices, forming one horizontal segment 1000000 units long.
            wire.GetVertices().Add(new TLocation { X = 0, Y = 0 });
            wire.GetVertices().Add(new TLocation { X = 1000000, Y = 0 });
            sheet.AddEx(wire);
            var rectangle = (ISchDataRectangle)Model.CreateDataModelObject(null, TObjectId.eRectangle);
            rectangle.SetCorner(new TLocation { X = 5000000, Y = 6000000 });
            rectangle.SetGraphicallyLocked(true);
            sheet.AddEx(rectangle);

            var loaded = SaveAndLoadAsAscii(sheet, NewAsciiPath());

            // Reads the top-level children in storage order, which must match the order they were
            // added: wire first, rectangle second.
            var objects = Enumerable.Range(0, loaded.Count()).Select(loaded.GetAt).ToList();
            Assert.Equal(new[] { "eWire", "eRectangle" }, objects.Select(o => o.GetObjectID().ToString()));
            // TLocation is compared by value, so both coordinates must survive the ASCII format.
            Assert.Equal(new TLocation { X = 5000000, Y = 6000000 }, ((ISchDataRectangle)objects[1]).GetCorner());
            Assert.True(((ISchDataRectangle)objects[1]).GetGraphicallyLocked());
        }
    
        [Fact]
        public void A_sheet_saved_as_ascii_loads_back_each_component_with_its_own_pins()
        {
            // Components lay out their designator text, which needs the fake size calculator.
            MeasureTextsEmpty();
            var sheet = NewSheet();
            // Two components, R1 and R2, whose pins are placed at X 0 and X 2000000.
            foreach (var (designator, x) in new[] { ("R1", 0), ("R2", 2000000) })
            {
                var component = (ISchDataComponent)Model.CreateDataModelObject(null, TObjectId.eSchComponent);
                component.SetDefault(TUnitSystem.eImperial);
                component.GetDesignator().SetText(designator);
                sheet.AddEx(component);
                foreach (var pinDesignator in new[] { "1", "2" })
                {
                    var pin = (ISchDataPin)Model.CreateDataModelObject(null, TObjectId.ePin);
                    pin.SetDefault(TUnitSystem.eImperial);
                    // Each pin designator carries its component's designator, for example R2.1. A
                    // pin read back under the wrong component therefore shows in the joined
                    // string.
                    pin.SetDesignator(designator + "." + pinDesignator);
                    // Part id 1 ties each pin to the component's first part.
                    pin.SetOwnerPartId(1);
                    pin.SetLocation(new TLocation { X = x, Y = 0 });
                    component.AddEx(pin);
                }
            }
            var path = NewAsciiPath();

            var loaded = SaveAndLoadAsAscii(sheet, path);

            var components = Enumerable.Range(0, loaded.Count()).Select(loaded.GetAt).OfType<ISchDataComponent>().ToList();
            // For each component, the designators of its pin children are joined with spaces in
            // child order, for example "R1.1 R1.2".
            var pins = components.Select(c => string.Join(" ", Enumerable.Range(0, c.Count()).Select(c.GetAt).OfType<ISchDataPin>().Select(p => p.GetDesignator()))).ToList();
            // Each pin is saved once, under its own component.
            Assert.Equal(new[] { "R1.1 R1.2", "R2.1 R2.2" }, pins);
            // Two components with two pins each must give exactly four lines starting with this
            // record marker, one per pin.
            Assert.Equal(4, File.ReadAllLines(path).Count(l => l.StartsWith("|RECORD=2|")));
        }

        [Fact]
        public void A_note_loads_back_with_its_line_width_fill_and_border()
        {
            var sheet = NewSheet();
            var note = (ISchDataNote)Model.CreateDataModelObject(null, TObjectId.eNote);
            note.SetCorner(new TLocation { X = 5000000, Y = 6000000 });
            // The line width, the fill and the border must all be read back after the ASCII round
            // trip.
            note.SetLineWidth(Rt_Schematic.TSize.eMedium);
            note.SetIsSolid(false);
            note.SetShowBorder(false);
            sheet.AddEx(note);

            // The note is the sheet's only child, so GetAt(0) returns it.
            var loaded = (ISchDataNote)SaveAndLoadAsAscii(sheet, NewAsciiPath()).GetAt(0);

            Assert.Equal(Rt_Schematic.TSize.eMedium, loaded.GetLineWidth());
            Assert.False(loaded.GetIsSolid());
            Assert.False(loaded.GetShowBorder());
        }

        [Fact]
        public void A_graphically_locked_pin_loads_back_locked()
        {
            MeasureTextsEmpty();
            var sheet = NewSheet();
            var component = (ISchDataComponent)Model.CreateDataModelObject(null, TObjectId.eSchComponent);
            component.SetDefault(TUnitSystem.eImperial);
            sheet.AddEx(component);
            var pin = (ISchDataPin)Model.CreateDataModelObject(null, TObjectId.ePin);
            pin.SetDefault(TUnitSystem.eImperial);
            pin.SetOwnerPartId(1);
            // The graphical lock is set on the pin itself, inside a component, so the flag must
            // survive being nested.
            pin.SetGraphicallyLocked(true);
            component.AddEx(pin);

            var loaded = (ISchDataComponent)SaveAndLoadAsAscii(sheet, NewAsciiPath()).GetAt(0);

            // Single also shows that the pin was read back exactly once under its component.
            Assert.True(Enumerable.Range(0, loaded.Count()).Select(loaded.GetAt).OfType<ISchDataPin>().Single().GetGraphicallyLocked());
        }
    }
}
