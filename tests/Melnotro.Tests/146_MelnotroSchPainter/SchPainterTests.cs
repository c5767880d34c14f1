/*
 * Exercises the schematic painter end to end, plus two of its geometry helpers. The static
 * constructor sets up a standalone model context and registers host objects with no answers for
 * the wirer manager and schematic features. It also copies the painter assembly next to the
 * data-model assembly, so the data model's painter factory can find it.
 * ExportRedEllipseAndBlueSquare builds a sheet with two solid shapes and maps it onto an 80-pixel
 * square. It lets each test adjust the painter, then writes a PNG whose pixels the tests sample.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Autofac;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Tests.GalroZo;
using rt_basic;
using RT_ProductFeatureInterfaces;
using Rt_Schematic;
using SCHInterfaces;
using Melnotro.Sch.Painter;
using Xunit;

namespace Melnotro.Tests.SchPainter
{
    /// <summary>
    /// The schematic painter (146) as the data model loads it (141's painter factory reads
    /// Melnotro.Sch.Painter.dll beside it): a sheet with its objects exported to an image.
    /// </summary>
    public class SchPainterTests
    {
        static SchPainterTests()
        {
            ProcessContext.Context = Context.Standalone;
            ModelContext.Init();
            var builder = IoCProvider.GetBuilder();
            builder.RegisterInstance(HostObject.Of<IWirerManager>(new Dictionary<string, Func<object[], object>>())).As<IWirerManager>();
            builder.RegisterInstance(HostObject.Of<ISchematicFeatures>(new Dictionary<string, Func<object[], object>>())).As<ISchematicFeatures>();
            IoCProvider.SetOrUpdateContainer(builder);
            // As shipped, the painter sits beside the data model (the test run may shadow-copy each assembly apart).
            var dataModelFolder = Path.GetDirectoryName(typeof(Melnotro.Sch.DataModel.Utils.PainterFactory).Assembly.Location);
            // CodeBase gives the assembly's original location rather than a possible shadow copy,
            // so the copy comes from the built file; the copy is skipped once present because
            // File.Copy throws on an existing target.
            var painter = new Uri(typeof(Melnotro.Sch.Painter.PainterFactory).Assembly.CodeBase).LocalPath;
            if (!File.Exists(Path.Combine(dataModelFolder, Path.GetFileName(painter))))
                File.Copy(painter, Path.Combine(dataModelFolder, Path.GetFileName(painter)));
        }

        /// <summary>
        /// Wraps a fresh data-model object of the given kind in its engine object, in imperial
        /// units; a T the engine object doesn't implement throws InvalidCastException.
        /// </summary>
        private static T Create<T>(TObjectId kind) =>
            (T)ObjectsFactory.Instance.CreateObjectByDataObject(Melnotro.Sch.DataModel.SchDataModel.Instance.CreateDataModelObject(null, kind), TUnitSystem.eImperial);

        private static string ExportRedEllipseAndBlueSquare(Action<ISCHPainter> setUp)
        {
            var sheet = Create<ISheet>(TObjectId.eSheet);
            // Border, title block and grid are turned off so that only the two shapes put colour
            // into the image.
            sheet.SetState_BorderOn(false);
            sheet.SetState_TitleBlockOn(false);
            sheet.SetState_VisibleGridOn(false);
            var ellipse = Create<Melnotro.Sch.DataModel.EngineObjects.SchEllipse>(TObjectId.eEllipse);
            ellipse.SetState_Location(new TLocation { X = 4000000, Y = 4000000 });
            ellipse.SetState_Radius(2000000);
            ellipse.SetState_SecondaryRadius(2000000);
            ellipse.SetState_IsSolid(true);
            ellipse.SetState_AreaColor(0x0000FF); // red, as a Delphi colour (BGR)
            ((ISch_Sheet)sheet).AddSchObject(ellipse);
            var rectangle = Create<IRectangle>(TObjectId.eRectangle);
            rectangle.SetState_Location(new TLocation { X = 500000, Y = 500000 });
            rectangle.SetState_Corner(new TLocation { X = 1500000, Y = 1500000 });
            rectangle.SetState_IsSolid(true);
            rectangle.SetState_AreaColor(0xFF0000); // blue
            ((ISch_Sheet)sheet).AddSchObject((ISch_BasicContainer)rectangle);
            var painter = Melnotro.Sch.DataModel.Utils.PainterFactory.Instance.CreateMetafilePainter();
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            // Maps the 8,000,000-unit square from the origin onto pixels 0 to 80, so one pixel
            // covers 100,000 units.
            painter.SetVirtualRectOnRect(new TRect { Left = 0, Top = 0, Right = 80, Bottom = 80 }, 0, 0, 8000000, 8000000);
            // Runs after the mapping and before the export, so whatever a test sets here applies
            // to the painted image.
            setUp(painter);
            painter.Export_ToPng(sheet, path);
            return path;
        }

        [Fact]
        public void A_sheet_exported_to_png_shows_its_solid_shapes_in_their_places()
        {
            using (var image = new Bitmap(ExportRedEllipseAndBlueSquare(painter => { })))
            {
                // 80 pixels over 8,000,000 units: the ellipse of radius 2,000,000 at the middle spans pixels 20 to 60.
                Assert.Equal(80, image.Width);
                Assert.Equal(Color.Red.ToArgb(), image.GetPixel(40, 40).ToArgb());
                // Row 22 is 8,000,000 - 22 * 100,000 = 5,800,000 units up, 1,800,000 from the
                // centre, so it falls inside the radius.
                Assert.Equal(Color.Red.ToArgb(), image.GetPixel(40, 22).ToArgb());
                Assert.NotEqual(Color.Red.ToArgb(), image.GetPixel(5, 5).ToArgb());
                // Pixel (23, 23) lies 1,700,000 units from the centre on each axis, about
                // 2,400,000 in all, so it is outside the circle though inside its bounding square.
                Assert.NotEqual(Color.Red.ToArgb(), image.GetPixel(23, 23).ToArgb());
                // The square from 500,000 to 1,500,000 sits at the bottom left (y grows upwards).
                Assert.Equal(Color.Blue.ToArgb(), image.GetPixel(10, 70).ToArgb());
            }
        }

        [Fact]
        public void In_gray_scale_the_fill_is_painted_at_its_gray_level()
        {
            using (var image = new Bitmap(ExportRedEllipseAndBlueSquare(painter => painter.SetState_PaintColorMode(Rt_Util.TPaintColorMode.ePaintColorMode_GrayScale))))
            {
                // Red's gray level: 255 * 0.30 = 76.5, rounded to even.
                Assert.Equal(Color.FromArgb(76, 76, 76).ToArgb(), image.GetPixel(40, 40).ToArgb());
            }
        }

        [Fact]
        public void An_arc_without_its_first_point_keeps_the_other_points_at_their_angles()
        {
            // Both calls sweep a quarter arc from 0 to 90 degrees on a circle of radius 1,000,000
            // centred at the origin.
            var all = Melnotro.Sch.Painter.Extensions.Utils.GetPointsFromArc(0, 0, 1000000, 1000000, 0, 90);
            var withoutFirst = Melnotro.Sch.Painter.Extensions.Utils.GetPointsFromArc(0, 0, 1000000, 1000000, 0, 90, needFirstPoint: false);

            // The comparison starts at the second element of each list, so every point after the
            // first must match one for one.
            Assert.Equal(all.Skip(1), withoutFirst.Skip(1));
        }

        [Fact]
        public void A_segment_meets_a_rectangle_when_it_crosses_an_edge_even_with_both_ends_outside()
        {
            // Covers 0 to 10 on both axes; every segment below has both of its ends outside it.
            var rect = new Basic.TCoordRect { Left = 0, Bottom = 0, Right = 10, Top = 10 };

            Assert.True(rect.Intersect(new Point(-5, 5), new Point(15, 6)));
            Assert.True(rect.Intersect(new Point(4, -5), new Point(6, 20)));
            // The line x + y = 2 passes through (1, 1), cutting across the bottom left corner.
            Assert.True(rect.Intersect(new Point(-2, 4), new Point(4, -2)));
            // At x = 0 this segment is already at about y = 11.4, so it passes above the top left
            // corner.
            Assert.False(rect.Intersect(new Point(-2, 9), new Point(9, 22)));
            // Runs at x = 11, one unit right of the right edge.
            Assert.False(rect.Intersect(new Point(11, -5), new Point(11, 15)));
        }
    }
}
