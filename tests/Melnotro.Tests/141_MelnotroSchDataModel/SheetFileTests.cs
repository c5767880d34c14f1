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
            ProcessContext.Context = Context.Standalone;
            ModelContext.Init();
        }

        private static readonly Melnotro.Sch.DataModel.SchDataModel Model = Melnotro.Sch.DataModel.SchDataModel.Instance;

        private static ISchDataSheet SaveAndLoadAsJson(ISchDataSheet sheet, string path)
        {
            const TSerializerType serializerType = TSerializerType.eSerializeParamJSON;
            Assert.True(Model.ExportObject(sheet, path, serializerType, TFileFormatVersion.FFV_V5, new SchSheetV5SaveEventHandler(false), out var error), error);
            var loaded = NewSheet();
            Assert.True(Model.ImportObject(loaded, path, serializerType, TFileFormatVersion.FFV_V5, new SchSheetV5LoadEventHandler(false), out error), error);
            return loaded;
        }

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
            junction.SetLocation(new TLocation { X = 1200000, Y = 3400000 });
            junction.SetLocked(true);
            sheet.AddEx(junction);
            // A junction left unlocked is one the wiring places itself: it is not read back.
            sheet.AddEx(Model.CreateDataModelObject(null, TObjectId.eJunction));
            var rectangle = (ISchDataRectangle)Model.CreateDataModelObject(null, TObjectId.eRectangle);
            rectangle.SetCorner(new TLocation { X = 5000000, Y = 6000000 });
            rectangle.SetIsSolid(true);
            sheet.AddEx(rectangle);
            var path = Path.GetTempFileName();

            var loaded = SaveAndLoadAsJson(sheet, path);

            Assert.StartsWith("[", File.ReadAllText(path).TrimStart());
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
            wire.GetVertices().Add(new TLocation { X = 0, Y = 0 });
            wire.GetVertices().Add(new TLocation { X = 1000000, Y = 0 });
            sheet.AddEx(wire);
            var rectangle = (ISchDataRectangle)Model.CreateDataModelObject(null, TObjectId.eRectangle);
            rectangle.SetCorner(new TLocation { X = 5000000, Y = 6000000 });
            sheet.AddEx(rectangle);
            var path = Path.Combine(Path.GetTempPath(), "ascii-" + System.Guid.NewGuid().ToString("N") + ".SchDoc");
            Assert.True(Model.ExportObject(sheet, path, TSerializerType.eSerializeAsciiArray, TFileFormatVersion.FFV_V5, new SchSheetV5SaveEventHandler(false), out var error), error);

            var loaded = NewSheet();
            Assert.True(Model.ImportObject(loaded, path, TSerializerType.eSerializeAsciiArray, TFileFormatVersion.FFV_V5, new SchSheetV5LoadEventHandler(false), out error), error);

            var objects = Enumerable.Range(0, loaded.Count()).Select(loaded.GetAt).ToList();
            Assert.Equal(new[] { "eWire", "eRectangle" }, objects.Select(o => o.GetObjectID().ToString()));
            Assert.Equal(new TLocation { X = 5000000, Y = 6000000 }, ((ISchDataRectangle)objects[1]).GetCorner());
        }
    }
}
