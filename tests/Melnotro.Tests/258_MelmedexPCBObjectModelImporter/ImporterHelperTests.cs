/*
 * Checks the importer's helpers. These read value strings as mils, map layer type GUIDs to layer
 * kinds and split dash-separated lists. They also tell vias from component pins, decide whether a
 * padstack has a hole and compare pad parameters by value. One test sets the static
 * MelmedexHelper.OriginX, and it stays set for any later code in the same process.
 */
using System.Collections.Generic;
using Melmedex.Ansoft.Edb.Cell.Hierarchy;
using Melmedex.Ansoft.Edb.Cell.Primitive;
using Melmedex.Ansoft.Edb.Definition;
using Melmedex.Ansoft.Edb.Utility;
using Melmedex.PCBObjectModel.Importer;
using Melmedex.PCBObjectModel.Importer.Helpers;
using RT_Comparison.Interfaces;
using Xunit;

namespace Melnotro.Tests.Melmedex.PCBObjectModel.Importer
{
    public class ImporterHelperTests
    {
        [Fact]
        public void ValuesAreReadAsMilsByTheirUnitSuffix()
        {
            // Surrounding spaces are trimmed and the unit suffix is matched in any case, so "
            // 10MIL " is 10.
            Assert.Equal(10, " 10MIL ".MelmedexStrToMil(), 9);
            // Since 1 mil is 0.0254 mm, 0.254 mm gives 10 mil.
            Assert.Equal(10, "0.254mm".MelmedexStrToMil(), 9);
            // A number with no suffix is read in metres: 0.000254 m is 0.254 mm, which is 10 mil.
            Assert.Equal(10, "0.000254".MelmedexStrToMil(), 9);
            // Empty or non-numeric text gives 0 instead of throwing.
            Assert.Equal(0, "".MelmedexStrToMil());
            Assert.Equal(0, "wide".MelmedexStrToMil());
            MelmedexHelper.OriginX = 5;
            // The X conversion adds OriginX to the converted value, so 10 mil plus 5 gives 15.
            Assert.Equal(15, new Value("10mil").MelmedexValueToMilX(), 9);
        }

        [Fact]
        public void LayerKindsFollowTheLayerTypeIdentifierInAnyCase()
        {
            Assert.Equal(TCMP_LayerKind.Conductive, ObjModelHelper.GetLayerKindFromGuid("{f59fab94-c5ed-467d-94cd-f60a323c5d5b}"));
            Assert.Equal(TCMP_LayerKind.SilkScreen, ObjModelHelper.GetLayerKindFromGuid("{C7EF040E-8D00-490B-B00C-A7E7823FF174}"));
            Assert.Equal(TCMP_LayerKind.Dielectric, ObjModelHelper.GetLayerKindFromGuid("{92B02D5E-8D69-48A8-880E-AC4B77DB099D}"));
            Assert.Equal(TCMP_LayerKind.Unknown, ObjModelHelper.GetLayerKindFromGuid("{7A47E6B3-B591-41F7-A27B-8C6B0477E458}"));
            // A null GUID gives Unknown, the same as a GUID that is not recognised.
            Assert.Equal(TCMP_LayerKind.Unknown, ObjModelHelper.GetLayerKindFromGuid(null));
            Assert.True(ObjModelHelper.IsPlaneLayerTypeGuid("{f59fab94-c5ed-467d-94cd-f60a323c5d5b}"));
        }

        [Fact]
        public void ListsSplitAtTheirSeparators()
        {
            // Only dashes outside braces split the list, so "{A-1}" and "{B-2}" stay whole.
            Assert.Equal(new[] { "{A-1}", "{B-2}", "{C}" }, ObjModelHelper.SplitGuid("{A-1}-{B-2}-{C}"));
            // "x" is not a boolean and comes back true here, which is the value passed as the
            // second argument.
            Assert.Equal(new[] { true, true, false }, ObjModelHelper.SplitBool("True-x-false", true));
            Assert.Null(ObjModelHelper.SplitGuid(""));
            Assert.Null(ObjModelHelper.SplitBool(null));
        }

        [Fact]
        public void ViasHaveNoComponentAndHolesNeedAShapeAndASize()
        {
            // An instance with no component counts as a via, while one that belongs to a component
            // does not, even if its name starts with "via".
            Assert.True(new PadstackInstance("Via12", null).IsVia());
            Assert.False(new PadstackInstance("via1", new Component()).IsVia());
            // Having no component is not enough on its own, since "U1-1" with no component is
            // still not a via.
            Assert.False(new PadstackInstance("U1-1", null).IsVia());

            var data = PadstackDefData.Create();
            Assert.False(data.HasHole());
            // A hole needs at least one size value, so an empty size list leaves the padstack
            // without a hole.
            data.SetHoleParameters(PadGeometryType.Circle, new List<Value>(), new Value("0"), new Value("0"), new Value("0"));
            Assert.False(data.HasHole());
            data.SetHoleParameters(PadGeometryType.Circle, new List<Value> { new Value("12mil") }, new Value("0"), new Value("0"), new Value("0"));
            Assert.True(data.HasHole());
        }

        [Fact]
        public void PadsCompareByTypeShapeAndPlacement()
        {
            var a = new PadParamsOnLayer { PadType = PadType.RegularPad, GeometryType = PadGeometryType.Circle, ShapeSizeX = 10, ShapeSizeY = 10 };
            var b = new PadParamsOnLayer { PadType = PadType.RegularPad, GeometryType = PadGeometryType.Circle, ShapeSizeX = 10, ShapeSizeY = 10 };
            Assert.Equal(a, b);
            // Equal pads give equal hash codes, so they can be used as dictionary keys.
            Assert.Equal(a.GetHashCode(), b.GetHashCode());
            b.Rotation = 90;
            Assert.NotEqual(a, b);
            b.Rotation = 0;
            b.PadType = PadType.AntiPad;
            Assert.NotEqual(a, b);
        }
    }
}
