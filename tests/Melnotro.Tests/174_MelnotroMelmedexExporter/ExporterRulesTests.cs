/*
 * Checks the exporter's helpers on their own: coordinate text in and out, the board origin offset,
 * and joining tracks into paths. It also covers list splitting and case-insensitive replacement,
 * padstack definition naming and hashing, layer material naming and creation, and simulation model
 * files in the temp folder. Board units are 10000 per mil, so 100000 is 10 mil or 0.254 mm. Units,
 * OriginX and OriginY are statics, and every case that changes them restores them in a finally
 * block.
 */
extern alias melmedexexporter;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using melmedexexporter::Melnotro.Melmedex.Exporter;
using melmedexexporter::Melnotro.Melmedex.Exporter.Helpers;
using melmedexexporter::Melnotro.Melmedex.Exporter.Types;
using Host;
using Melmedex.Ansoft.Edb;
using Melmedex.Ansoft.Edb.Definition;
using Melmedex.Ansoft.Edb.Utility;
using Rt_LayerStackManager.Interfaces;
using Xunit;

namespace Melnotro.Tests.MelmedexExporter
{
    /// <summary>
    /// The rules the export and import rest on: lengths in the chosen unit and back, the board's
    /// origin, tracks joined into paths, guid and bool lists, padstack definitions named uniquely
    /// and hashed, simulation model files. The unit and origin are shared state: these tests run
    /// one after another.
    /// </summary>
    [Collection("MelmedexHelper")]
    public class ExporterRulesTests
    {
        [Fact]
        public void LengthsArePrintedInTheChosenUnitAndReadByTheirSuffix()
        {
            try
            {
                MelmedexHelper.Units = LengthUnit.Mils;
                // 100000 / 10000 is 10 mil, and 25000 is 2.5 mil; decimals appear only when
                // needed.
                Assert.Equal("10mil", 100000.ToCoordStr());
                Assert.Equal("2.5mil", 25000.ToCoordStr());
                MelmedexHelper.Units = LengthUnit.Millimeters;
                // 100000 units is 10 mil, or 10 × 0.0254 = 0.254 mm.
                Assert.Equal("0.254mm", 100000.ToCoordStr());
                // Metres are read, never printed: they print as mils.
                MelmedexHelper.Units = LengthUnit.Meters;
                Assert.Equal("10mil", 100000.ToCoordStr());

                // The suffix is read in any case and surrounding spaces are trimmed.
                Assert.Equal(100000, " 10MIL ".ToPcbCoord());
                Assert.Equal(100000, "0.254mm".ToPcbCoord());
                // A number without a suffix is read as metres: 0.000254 m is 0.254 mm, which is 10
                // mil.
                Assert.Equal(100000, "0.000254".ToPcbCoord());
                // Empty, null and non-numeric text all give 0 rather than throwing.
                Assert.Equal(0, "".ToPcbCoord());
                Assert.Equal(0, ((string)null).ToPcbCoord());
                Assert.Equal(0, "wide".ToPcbCoord());
            }
            finally
            {
                // Mils is the unit the other cases expect.
                MelmedexHelper.Units = LengthUnit.Mils;
            }
        }

        [Fact]
        public void ADecimalCommaOfTheUsersCultureIsReadAsThePoint()
        {
            // The culture belongs to the thread, so it is saved here and restored in finally.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // ru-RU uses a comma as its decimal separator.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("ru-RU");
                Assert.Equal(15000, "1,5mil".ToPcbCoord());
                // Printing always uses a point, whatever the culture.
                Assert.Equal("1.5mil", 15000.ToCoordStr());
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void CoordinatesAreExportedFromTheOriginAndImportedBackToIt()
        {
            try
            {
                // The origin is at 1 mil, -2 mil.
                MelmedexHelper.OriginX = 10000;
                MelmedexHelper.OriginY = -20000;
                // x is (30000 − 10000) / 10000 = 2 mil and y is (30000 + 20000) / 10000 = 5 mil.
                Assert.Equal("2mil", 30000.ToCoordXStr());
                Assert.Equal("5mil", 30000.ToCoordYStr());
                // Reading back adds the origin again, which returns 30000 in both directions.
                Assert.Equal(30000, new Value("2mil").ToPcbCoordX());
                Assert.Equal(30000, new Value("5mil").ToPcbCoordY());
            }
            finally
            {
                MelmedexHelper.OriginX = 0;
                MelmedexHelper.OriginY = 0;
            }
        }

        [Fact]
        public void TracksJoinIntoPathsEndToEndWithoutDuplicates()
        {
            // Points are System.Windows.Point, whose == compares coordinates, so shared ends and
            // duplicate tracks match by value.
            TrackInfo Track(double x1, double y1, double x2, double y2) => new TrackInfo { P1 = new Point(x1, y1), P2 = new Point(x2, y2) };
            var a = Track(0, 0, 1, 0);
            var b = Track(2, 0, 1, 0);
            var c = Track(2, 0, 2, 1);
            var apart = Track(5, 5, 6, 6);

            // The input starts with c, b runs backwards from 2,0 to 1,0, and a copy of a follows a
            // itself.
            var paths = PathUtils.GenerateTrackPaths(new[] { c, apart, a, Track(0, 0, 1, 0), b });

            // Two paths result: the a-b-c chain and apart on its own; the copy of a is dropped.
            Assert.Equal(2, paths.Count);
            var joined = paths.Single(p => p.Count > 1);
            Assert.Equal(3, joined.Count);
            Assert.Contains(a, joined);
            Assert.Contains(b, joined);
            Assert.Contains(c, joined);
            // Neighbours in the chain share an endpoint at either end, since b runs backwards.
            for (int i = 1; i < joined.Count; i++)
            {
                var previous = joined[i - 1];
                var next = joined[i];
                Assert.True(previous.P1 == next.P1 || previous.P1 == next.P2 || previous.P2 == next.P1 || previous.P2 == next.P2);
            }
            // The lone track is the same instance that went in, not a copy.
            Assert.Same(apart, paths.Single(p => p.Count == 1)[0]);
        }

        [Fact]
        public void ListsSplitAtTheirSeparatorsAndTextIsReplacedInAnyCase()
        {
            // Splits at the hyphens between braces; hyphens inside braces stay.
            Assert.Equal(new[] { "{A-1}", "{B-2}", "{C}" }, GeneralHelper.SplitGuid("{A-1}-{B-2}-{C}"));
            Assert.Equal("{B-2}", GeneralHelper.GetGuidPart("{A-1}-{B-2}", 5));
            Assert.Equal("{A-1}", GeneralHelper.GetGuidPart("{A-1}", 1));
            // An empty list gives null.
            Assert.Null(GeneralHelper.GetGuidPart("", 0));
            // Only "true" in any case is true; any other text is false.
            Assert.Equal(new[] { true, false, false }, GeneralHelper.SplitBool("True-x-false"));

            // Every match is replaced, whatever its case.
            Assert.Equal("net-NET-NET", "net-Gnd-gnd".Replace("gnd", "NET", StringComparison.OrdinalIgnoreCase));
            // A replacement that holds the text replaced is not replaced again.
            Assert.Equal("aab", "ab".Replace("a", "aa", StringComparison.Ordinal));
        }

        [Fact]
        public void PadstackDefinitionsGetUniqueNamesAndHashByTheirData()
        {
            var database = new Database();
            // Data with the given material, a 10 mil circular hole and a 20 mil circular pad on
            // "Top".
            PadstackDefData Data(string material)
            {
                var data = PadstackDefData.Create();
                data.SetMaterial(material);
                data.SetHoleParameters(PadGeometryType.Circle, new List<Value> { "10mil" }, 0, 0, 0);
                data.SetPadParameters("Top", PadType.RegularPad, PadGeometryType.Circle, new List<Value> { "20mil" }, 0, 0, 0);
                return data;
            }

            Assert.False(MelmedexHelper.AddPadStackDefinition(database, Data("copper"), "via").IsNull());
            MelmedexHelper.AddPadStackDefinition(database, Data("copper"), "via");
            MelmedexHelper.AddPadStackDefinition(database, Data("copper"), "via");
            // After three adds under one base name with identical data, via-1 and via-2 exist and
            // via-3 does not.
            Assert.False(PadstackDef.FindByName(database, "via-1").IsNull());
            Assert.False(PadstackDef.FindByName(database, "via-2").IsNull());
            Assert.True(PadstackDef.FindByName(database, "via-3").IsNull());

            // The hash comes from the content: two separately built equal datas match, and a
            // different material changes it.
            Assert.Equal(Data("copper").CalculateHashCode(), Data("copper").CalculateHashCode());
            Assert.NotEqual(Data("copper").CalculateHashCode(), Data("gold").CalculateHashCode());
        }

        [Fact]
        public void ALayersMaterialIsReusedOnlyWithTheSameProperties()
        {
            // A layer with an empty material name, so the name it gets depends on its type id and
            // properties.
            ILsmSdkLayer2 Layer(string typeId, double permittivity = 0, double lossTangent = 0) => HostObject.Of<ILsmSdkLayer2>(new Dictionary<string, Func<object[], object>>
            {
                ["GetState_TypeId"] = a => typeId,
                ["GetState_MaterialName"] = a => "",
                ["GetState_DielectricConstant"] = a => new TLsmSdkNullableDouble { HasValue = true, Value = permittivity },
                ["GetState_LossTangent"] = a => new TLsmSdkNullableDouble { HasValue = true, Value = lossTangent },
            });
            // The stackup answers only its copper resistance, 17.24, and also offers the second
            // stackup interface.
            var stackup = HostObject.Of<ILsmSdkStackup>(new Dictionary<string, Func<object[], object>> { ["GetState_CopperResistance"] = a => 17.24 }, typeof(ILsmSdkStackup2));
            var database = new Database();

            var core = Layer("{136c62ef-1fa6-4897-ae71-7e797b632b92}", 4.2, 0.02);
            string coreMaterial = MelmedexHelper.GetLayerMaterialName(database, core);
            Assert.Equal("FR4_epoxy", coreMaterial);
            // Once FR4_epoxy exists in the database, a layer with another type id but the same 4.2
            // and 0.02 reuses the name, while permittivity 3.5 gets FR4_epoxy_2.
            MelmedexHelper.CreateLayerMaterial(database, stackup, core, coreMaterial);
            Assert.Equal("FR4_epoxy", MelmedexHelper.GetLayerMaterialName(database, Layer("{1A79611A-039D-4D40-A204-53C26C50F8B5}", 4.2, 0.02)));
            Assert.Equal("FR4_epoxy_2", MelmedexHelper.GetLayerMaterialName(database, Layer("{1A79611A-039D-4D40-A204-53C26C50F8B5}", 3.5, 0.02)));

            var copper = Layer("{F4ECCD87-2CFB-4F37-BE50-4F3A272B4D01}");
            Assert.Equal("copper", MelmedexHelper.GetLayerMaterialName(database, copper));
            MelmedexHelper.CreateLayerMaterial(database, stackup, copper, "copper");
            Assert.True(MaterialDef.FindByName(database, "copper").GetProperty(MaterialPropertyId.Conductivity, out double conductivity));
            // 1e9 / 17.24 ≈ 5.8e7, compared to three decimal places.
            Assert.Equal(1e9 / 17.24, conductivity, 3);
            Assert.Equal("solder", MelmedexHelper.GetLayerMaterialName(database, Layer("{E6A36257-B90F-45E5-9F8D-A213ECDB687C}")));
        }

        [Fact]
        public void ASimulationModelFileIsReusedOnlyForTheSameText()
        {
            // A unique name per run, so no model file left behind by another run can be reused.
            string name = "model-" + Guid.NewGuid().ToString("N");
            var created = new List<string>();
            try
            {
                // Empty text gives no file.
                Assert.False(SimSupport.TryGetSimModelFile(name, "", out _, out _));

                // The first text creates name.mdl in the temp folder and reports it as new.
                Assert.True(SimSupport.TryGetSimModelFile(name, ".model R1 RES", out string first, out bool firstNew));
                created.Add(first);
                Assert.True(firstNew);
                Assert.Equal(Path.Combine(Path.GetTempPath(), name + ".mdl"), first);

                // The same text finds the existing file and reports it as not new.
                Assert.True(SimSupport.TryGetSimModelFile(name, ".model R1 RES", out string same, out bool sameNew));
                Assert.False(sameNew);
                Assert.Equal(first, same);

                // Different text gets the next suffix, -2, and leaves the first file as it was.
                Assert.True(SimSupport.TryGetSimModelFile(name, ".model R2 RES", out string other, out bool otherNew));
                created.Add(other);
                Assert.True(otherNew);
                Assert.Equal(Path.Combine(Path.GetTempPath(), name + "-2.mdl"), other);
                Assert.Equal(".model R1 RES", File.ReadAllText(first));
                Assert.Equal(".model R2 RES", File.ReadAllText(other));
            }
            finally
            {
                // Only the files this case created are deleted.
                created.ForEach(File.Delete);
            }
        }
    }
}
