/*
 * Checks several EDP, part catalog, PCB and supplier helpers, one behaviour per test. Vault link
 * text is split into named parameters and rebuilt, integer statuses map to enum values, and layers
 * pack into 24-bit integers and back. Points rotate around a centre, coordinate text carries its
 * unit, and rectangles intersect. Each test builds its inputs inline and asserts on the returned
 * values, with no state shared between tests.
 */
using EDP;
using PartCatalog;
using RT_PCB;
using RT_Supplier;
using Xunit;

namespace Melnotro.Tests.EdpClasses
{
    /// <summary>
    /// Vault links: parsing the standard and extra parameters, and rejecting other text.
    /// </summary>
    public class VaultResourceIdentifierTests
    {
        [Fact]
        public void ParsesTheStandardParametersAndKeepsTheOthersByName()
        {
            // The last query parameter holds an '=' of its own. The assertions below show that
            // only the first '=' splits name from value, so Extra reads as "a=b".
            var id = new VaultResourceIdentifier("dxp://Vault?VaultGUID=V1&ItemGUID=I1&RevisionGUID=R1&RevisionMode=Last&Extra=a=b");

            Assert.Equal("V1", id.VaultGUID);
            Assert.Equal("I1", id.ItemGUID);
            Assert.Equal("R1", id.RevisionGUID);
            Assert.Equal(VaultResourceIdentifier.TRevisionMode.Last, id.RevisionMode);
            // The lookup key is upper case while the link wrote "Extra", so parameter names are
            // found without regard to case.
            Assert.Equal("a=b", id.GetParamDef("EXTRA"));
            // AsString does not echo the input. It rebuilds the link under the VaultExplorer
            // navigation prefix and keeps the parameters in their order and spelling.
            Assert.Equal("dxp://VaultExplorer:Navigate_URL?VaultGUID=V1&ItemGUID=I1&RevisionGUID=R1&RevisionMode=Last&Extra=a=b", id.AsString);
        }

        [Fact]
        public void TextWithoutTheVaultPrefixIsRejected()
        {
            // Only the scheme differs from a valid link, so the prefix check alone makes the
            // constructor throw.
            Assert.Throws<VaultResourceIdentifier.EVaultResourceIdentifierError>(() => new VaultResourceIdentifier("http://Vault?VaultGUID=V1"));
        }
    }

    /// <summary>
    /// Supplier lifecycle statuses read from the service's integers.
    /// </summary>
    public class SupplierLifecycleStatusHelperTests
    {
        [Fact]
        public void IntegersOutsideTheStatusesReadAsUnknown()
        {
            Assert.Equal(TSupplierLifecycleStatusID.sSourceLifecycleInfo_EOL, SupplierLifecycleStatusHelper.GetIDFromInt(4));
            // 4 is a known status, while 6 and a null integer both fall back to Unknown instead of
            // throwing.
            Assert.Equal(TSupplierLifecycleStatusID.sSourceLifecycleInfo_Unknown, SupplierLifecycleStatusHelper.GetIDFromInt(6));
            Assert.Equal(TSupplierLifecycleStatusID.sSourceLifecycleInfo_Unknown, SupplierLifecycleStatusHelper.GetIDFromInt((int?)null));
            Assert.Equal("End of Life", TSupplierLifecycleStatusID.sSourceLifecycleInfo_EOL.GetDisplayName());
        }
    }

    /// <summary>
    /// Layer packing into 24 bits and back, and rotation of board coordinates.
    /// </summary>
    public class LayerAndGeometryTests
    {
        [Fact]
        public void LayersAndFamiliesSurviveThePackedForm()
        {
            var mid = TV7_LayerWrapper.MidLayer(5);
            var family = TV7_LayerWrapper.MechanicalLayerFamily();

            // The wrapper's == operator is used, so a round trip through the 24-bit form must give
            // an equal layer, not just the same packed integer.
            Assert.True(TV7_LayerWrapper.CreateFromInt24(mid.ToInt24()) == mid);
            // The family packs to 128 in the top byte and 2 in the low byte, as 128 * 65536 + 2
            // spells out.
            Assert.Equal(128 * 65536 + 2, family.ToInt24());
            Assert.True(TV7_LayerWrapper.CreateFromInt24(family.ToInt24()) == family);
        }

        [Fact]
        public void RightAnglesRotateExactlyAndOthersRound()
        {
            // Traced: (10, 0) lies at offset (5, -5) from the centre (5, 5). A 90-degree turn maps
            // that offset to (5, 5), and adding the centre back gives exactly (10, 10).
            var quarter = RT_GeometryUtils.RotateCoordsAroundXY(TCoordPointWrapper.FactoryCreate(10, 0), TCoordPointWrapper.FactoryCreate(5, 5), 90);
            var eighth = RT_GeometryUtils.RotatePoint(TCoordPointWrapper.FactoryCreate(10, 0), 45, false);

            Assert.Equal((10, 10), (quarter.x, quarter.y));
            // At 45 degrees, (10, 0) lands near (7.07, 7.07), which comes back rounded to whole
            // coordinates (7, 7).
            Assert.Equal((7, 7), (eighth.x, eighth.y));
        }
    }

    /// <summary>
    /// Coordinates as text and rectangles: a unit after a space, whole numbers with no decimals,
    /// an empty rectangle's intersection.
    /// </summary>
    public class CoordinateTextAndRectangleTests
    {
        [Fact]
        public void UnitsAfterASpaceAndWholeNumbersKeepTheirValue()
        {
            var unit = TUnit.eImperial;
            // The unit goes in by ref as imperial. The "mm" after the space overrides it, so both
            // the coordinate and the unit come back metric.
            EDP.Utils.StringToCoordUnit("10 mm", out var coord, ref unit);

            Assert.Equal((EDP.Utils.MMsToCoord(10), TUnit.eMetric), (coord, unit));
            // 1,000,000 internal units print as "100mil" with no fraction, so here 10,000 units
            // make one mil.
            Assert.Equal("100mil", RtSchUtils.CoordUnitToString(1000000, Rt_Schematic.TUnit.eImperial, 0));
        }

        [Fact]
        public void AnEmptyRectangleIntersectsNothing()
        {
            TCoordRectWrapper box = TCoordRectWrapper.FactoryCreate(0, 0, 100, 100);

            // The * operator intersects, and an empty rectangle on either side yields an empty
            // result; both operand orders are checked.
            Assert.True((box * TCoordRectWrapper.CreateEmpty()).Empty);
            Assert.True((TCoordRectWrapper.CreateEmpty() * box).Empty);
        }
    }

    /// <summary>
    /// Library identifiers: a rooted path names its library by full path.
    /// </summary>
    public class LibraryIdentifierKindTests
    {
        [Fact]
        public void ARootedPathIsAFullPath()
        {
            // The path has a leading backslash but no drive letter, and that rooting alone
            // classifies it as a full path.
            Assert.Equal(RT_Library.TLibIdentifierKind.eLibIdentifierKind_FullPath, RtLibraryUtils.GetLibIdentifierKindFromIdentifier(@"\Libraries\Parts.SchLib"));
        }
    }
}
