using System.IO;
using System.Linq;
using Melnotro.Sch.DataModel.ImportExport.EventHandlers;
using Melnotro.Sch.Interfaces.Objects;
using rt_basic;
using RT_SchDataModel;
using Rt_Schematic;
using Xunit;

namespace Melnotro.Tests.SchDataModel
{
    /// <summary>
    /// What a sheet saves through the V5 file format comes back when the file is loaded.
    /// </summary>
    public class FileFormatV5MendTests
    {
        static FileFormatV5MendTests()
        {
            // The data model is set up as SheetFileTests sets it up.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SheetFileTests).TypeHandle);
        }

        private static readonly Melnotro.Sch.DataModel.SchDataModel Model = Melnotro.Sch.DataModel.SchDataModel.Instance;

        private static ISchDataSheet SaveAndLoadAsAscii(ISchDataSheet sheet)
        {
            var path = Path.Combine(Path.GetTempPath(), "ascii-" + System.Guid.NewGuid().ToString("N") + ".SchDoc");
            const TSerializerType kind = TSerializerType.eSerializeAsciiArray;
            Assert.True(Model.ExportObject(sheet, path, kind, TFileFormatVersion.FFV_V5, new SchSheetV5SaveEventHandler(false), out var error), error);
            var loaded = NewSheet();
            Assert.True(Model.ImportObject(loaded, path, kind, TFileFormatVersion.FFV_V5, new SchSheetV5LoadEventHandler(false), out error), error);
            return loaded;
        }

        private static ISchDataSheet NewSheet()
        {
            var sheet = (ISchDataSheet)Model.CreateDataModelObject(null, TObjectId.eSheet);
            sheet.SetDefault(TUnitSystem.eImperial);
            return sheet;
        }

        [Fact]
        public void A_note_loads_back_with_its_line_width_fill_and_border()
        {
            var sheet = NewSheet();
            var note = (ISchDataNote)Model.CreateDataModelObject(null, TObjectId.eNote);
            note.SetCorner(new TLocation { X = 5000000, Y = 6000000 });
            note.SetLineWidth(Rt_Schematic.TSize.eMedium);
            note.SetIsSolid(false);
            note.SetShowBorder(false);
            sheet.AddEx(note);

            var loaded = (ISchDataNote)SaveAndLoadAsAscii(sheet).GetAt(0);

            Assert.Equal(Rt_Schematic.TSize.eMedium, loaded.GetLineWidth());
            Assert.False(loaded.GetIsSolid());
            Assert.False(loaded.GetShowBorder());
        }

        [Fact]
        public void A_graphically_locked_rectangle_loads_back_locked()
        {
            var sheet = NewSheet();
            var rectangle = (ISchDataRectangle)Model.CreateDataModelObject(null, TObjectId.eRectangle);
            rectangle.SetCorner(new TLocation { X = 5000000, Y = 6000000 });
            rectangle.SetGraphicallyLocked(true);
            sheet.AddEx(rectangle);

            var loaded = SaveAndLoadAsAscii(sheet);

            Assert.True(((ISchDataRectangle)loaded.GetAt(0)).GetGraphicallyLocked());
        }
    }
}
