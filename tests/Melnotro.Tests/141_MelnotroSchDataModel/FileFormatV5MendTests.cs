using System.IO;
using System.Linq;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.ImportExport.EventHandlers;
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

        [Fact]
        public void A_graphically_locked_pin_loads_back_locked()
        {
            // Texts are measured by the painter's WPF fonts, which Mono lacks: here they measure empty.
            var builder = Melnotro.Sch.Base.Utils.IoCProvider.GetBuilder();
            builder.RegisterInstance(Melnotro.Tests.GalroZo.HostObject.Of<IStringSizeCalculator>(new System.Collections.Generic.Dictionary<string, System.Func<object[], object>>
            {
                ["GetStringBounds"] = a => new Basic.TCoordRect(),
            })).As<IStringSizeCalculator>();
            Melnotro.Sch.Base.Utils.IoCProvider.SetOrUpdateContainer(builder);
            var sheet = NewSheet();
            var component = (ISchDataComponent)Model.CreateDataModelObject(null, TObjectId.eSchComponent);
            component.SetDefault(TUnitSystem.eImperial);
            sheet.AddEx(component);
            var pin = (ISchDataPin)Model.CreateDataModelObject(null, TObjectId.ePin);
            pin.SetDefault(TUnitSystem.eImperial);
            pin.SetOwnerPartId(1);
            pin.SetGraphicallyLocked(true);
            component.AddEx(pin);

            var loaded = (ISchDataComponent)SaveAndLoadAsAscii(sheet).GetAt(0);

            Assert.True(Enumerable.Range(0, loaded.Count()).Select(loaded.GetAt).OfType<ISchDataPin>().Single().GetGraphicallyLocked());
        }
    }
}
