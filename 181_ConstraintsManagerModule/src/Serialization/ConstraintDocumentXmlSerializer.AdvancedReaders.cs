/*
 * Reads constraint rule settings from XML elements into rule data objects. Each reader first
 * checks that the current element's local name matches its expected key, ignoring case. On a
 * mismatch it returns null, or false for the connect-style reader, so a caller can try several
 * readers on one element. On a match it reads each attribute through ReadOptionalAttribute with a
 * parser: LengthValue.Parse with the invariant culture for lengths, bool.Parse for flags and
 * Enum.Parse for enums. ReadPowerPlaneConnectStyleByType fills an object the caller supplies,
 * while the other readers build and return a new one.
 */
using System;
using System.Globalization;
using System.Xml;
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels.Rules.Manufacturing;
using ConstraintsManager.Contracts.DataModels.Rules.Plane;
using ConstraintsManager.Contracts.DataModels.Rules.Testpoints;
using ConstraintsManager.Contracts.Serialization;
using ConstraintsManager.Module.DataModels.Rules.Electrical;
using ConstraintsManager.Module.DataModels.Rules.Manufacturing;
using ConstraintsManager.Module.DataModels.Rules.Placement;
using ConstraintsManager.Module.DataModels.Rules.Plane;
using ConstraintsManager.Module.DataModels.Rules.Testpoints;
using ConstraintsManager.Module.Serilization;

namespace ConstraintsManager.Module.Serialization;

internal partial class ConstraintDocumentXmlSerializer : IDocumentSerializer
{
    /// <summary>
    /// The element name comes in as key, so one method can serve several connect-style elements.
    /// The method writes into the caller's data object, and on a mismatch it leaves that object
    /// untouched.
    /// </summary>
    private bool ReadPowerPlaneConnectStyleByType(XmlReader reader,
        string key,
        PowerPlaneConnectStyleByTypeData data)
    {
        // Only the local name is compared, so a namespace prefix does not matter, and the ordinal
        // case-insensitive comparison lets a name differing only in letter case still match.
        if (!string.Equals(reader.LocalName, key, StringComparison.OrdinalIgnoreCase))
        {
            return false;
        }

        // With the invariant culture a length reads the same on every machine, and the decimal
        // separator is always "." even when the thread culture uses a comma.
        data.Expansion = reader.ReadOptionalAttribute(ExpansionKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture));
        data.AirGap = reader.ReadOptionalAttribute(AirGapKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture));
        data.ConductorWidth = reader.ReadOptionalAttribute(ConductorWidthKey,
            x => LengthValue.Parse(x, CultureInfo.InvariantCulture));
        // Enum.Parse without ignoreCase needs member names in exact case. It also accepts numeric
        // strings, even ones that match no defined member, and an unknown name throws
        // ArgumentException. If that happens, the three length properties above are already
        // assigned to the caller's object.
        data.ConnectStyle = reader.ReadOptionalAttribute(ConnectStyleKey, (value => (PlaneConnectStyle)Enum.Parse(typeof(PlaneConnectStyle), value)));
        data.ConductorsCount = reader.ReadOptionalAttribute(ConductorsCountKey, (value => (ConductorsCountType)Enum.Parse(typeof(ConductorsCountType), value)));
        // True only means the element name matched; it says nothing about which attributes were
        // present.
        return true;
    }

    /// <summary>
    /// Returns null when the element is something else, so null means "not this rule" rather than
    /// "empty rule".
    /// </summary>
    private UnpouredPolygonData? ReadUnpouredPolygon(XmlReader reader)
    {
        if (!string.Equals(reader.LocalName, UnpouredPolygonKey, StringComparison.OrdinalIgnoreCase))
        {
            return null;
        }

        // bool.Parse accepts "true" or "FALSE" in any case, with surrounding whitespace, but
        // throws FormatException on values such as "1" or "yes".
        var data = new UnpouredPolygonData
        {
            AllowShelved = reader.ReadOptionalAttribute(AllowShelvedKey, bool.Parse),
            AllowModified = reader.ReadOptionalAttribute(AllowModifiedKey, bool.Parse)
        };
        return data;
    }

    /// <summary>
    /// Same match-then-build pattern: the Kind enum is parsed case-sensitively and AllowMultiple is
    /// a flag.
    /// </summary>
    private AssemblyTestPointUsageData? ReadAssemblyTestPointUsage(XmlReader reader)
    {
        if (!string.Equals(reader.LocalName, AssemblyTestPointUsageKey, StringComparison.OrdinalIgnoreCase))
        {
            return null;
        }

        var data = new AssemblyTestPointUsageData
        {
            Kind = reader.ReadOptionalAttribute(KindKey, (value => (TestpointValidKind)Enum.Parse(typeof(TestpointValidKind), value))),
            AllowMultiple = reader.ReadOptionalAttribute(AllowMultipleKey, bool.Parse)
        };
        return data;
    }

    private AssemblyTestpointData? ReadAssemblyTestPoint(XmlReader reader)
    {
        if (!string.Equals(reader.LocalName, AssemblyTestpointKey, StringComparison.OrdinalIgnoreCase))
        {
            return null;
        }

        // Initializer expressions run in the order written. A parse failure in a late attribute
        // such as DistanceToViaHole throws before data is assigned, so the caller gets no partial
        // object.
        var data = new AssemblyTestpointData
        {
            MinSize = reader.ReadOptionalAttribute(MinSizeKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
            MinHole = reader.ReadOptionalAttribute(MinHoleKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
            MaxSize = reader.ReadOptionalAttribute(MaxSizeKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
            MaxHole = reader.ReadOptionalAttribute(MaxHoleKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
            PreferredSize = reader.ReadOptionalAttribute(PreferredSizeKey,
                x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
            PreferredHole = reader.ReadOptionalAttribute(PreferredHoleKey,
                x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
            UseGrid = reader.ReadOptionalAttribute(UseGridKey, bool.Parse),
            GridOriginX = reader.ReadOptionalAttribute(GridOriginXKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
            GridOriginY = reader.ReadOptionalAttribute(GridOriginYKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
            GridSize = reader.ReadOptionalAttribute(GridSizeKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
            GridTolerance = reader.ReadOptionalAttribute(GridToleranceKey,
                x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
            UnderComponent = reader.ReadOptionalAttribute(UnderComponentKey, bool.Parse),
            UseTopSide = reader.ReadOptionalAttribute(UseTopSideKey, bool.Parse),
            UseBottomSide = reader.ReadOptionalAttribute(UseBottomSideKey, bool.Parse),
            MinInterSpacing = reader.ReadOptionalAttribute(MinInterSpacingKey,
                x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
            ComponentBodyClearance = reader.ReadOptionalAttribute(ComponentBodyClearanceKey,
                x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
            BoardEdgeClearance = reader.ReadOptionalAttribute(BoardEdgeClearanceKey,
                x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
            DistanceToPadHole = reader.ReadOptionalAttribute(DistanceToPadHoleKey,
                x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
            DistanceToViaHole = reader.ReadOptionalAttribute(DistanceToViaHoleKey,
                x => LengthValue.Parse(x, CultureInfo.InvariantCulture))
        };
        return data;
    }

    /// <summary>
    /// Reads a single length tolerance; the attribute is looked up under ToleranceKey.
    /// </summary>
    private NetAntennaeData? ReadNetAntennae(XmlReader reader)
    {
        if (!string.Equals(reader.LocalName, NetAntennaeKey, StringComparison.OrdinalIgnoreCase))
        {
            return null;
        }

        var data = new NetAntennaeData
        {
            Tolerance = reader.ReadOptionalAttribute(ToleranceKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture))
        };
        return data;
    }

    /// <summary>
    /// ClearanceKey is shared by this reader and the solder-mask and hole-to-hole readers, so
    /// changing that constant changes the attribute name for all three.
    /// </summary>
    private SilkToSilkClearanceData? ReadSilkToSilkClearance(XmlReader reader)
    {
        if (!string.Equals(reader.LocalName, SilkToSilkClearanceKey, StringComparison.OrdinalIgnoreCase))
        {
            return null;
        }

        var data = new SilkToSilkClearanceData
        {
            Clearance = reader.ReadOptionalAttribute(ClearanceKey,
                x => LengthValue.Parse(x, CultureInfo.InvariantCulture))
        };
        return data;
    }

    private SilkToSolderMaskClearanceData? ReadSilkToSolderMaskClearance(XmlReader reader)
    {
        if (!string.Equals(reader.LocalName, SilkToSolderMaskClearanceKey, StringComparison.OrdinalIgnoreCase))
        {
            return null;
        }

        // Clearance and Mode are read independently; the shown code does not make one depend on
        // the other.
        var data = new SilkToSolderMaskClearanceData
        {
            Clearance = reader.ReadOptionalAttribute(ClearanceKey,
                x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
            Mode = reader.ReadOptionalAttribute(ModeKey,
                (value => (ClearanceCheckingMode)Enum.Parse(typeof(ClearanceCheckingMode), value)))
        };
        return data;
    }

    private MinimumSolderMaskSliverData? ReadMinimumSolderMaskSliver(XmlReader reader)
    {
        if (!string.Equals(reader.LocalName, MinimumSolderMaskSliverKey, StringComparison.OrdinalIgnoreCase))
        {
            return null;
        }

        // A single length, read from the attribute named by SliverKey.
        var data = new MinimumSolderMaskSliverData
        {
            Sliver = reader.ReadOptionalAttribute(SliverKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture))
        };
        return data;
    }

    private HoleToHoleClearanceData? ReadHoleToHoleClearance(XmlReader reader)
    {
        if (!string.Equals(reader.LocalName, HoleToHoleClearanceKey, StringComparison.OrdinalIgnoreCase))
        {
            return null;
        }

        // Mixes a flag and a length, and each attribute is parsed on its own.
        var data = new HoleToHoleClearanceData
        {
            AllowStackedMicroVia = reader.ReadOptionalAttribute(AllowStackedMicroViaKey, bool.Parse),
            Clearance = reader.ReadOptionalAttribute(ClearanceKey,
                x => LengthValue.Parse(x, CultureInfo.InvariantCulture))
        };
        return data;
    }

    private HeightData? ReadHeight(XmlReader reader)
    {
        if (!string.Equals(reader.LocalName, HeightKey, StringComparison.OrdinalIgnoreCase))
        {
            return null;
        }

        // Minimum, Preferred and Maximum are parsed independently. Nothing here checks that
        // Minimum is at most Preferred or that Preferred is at most Maximum, so values read as 5,
        // 3 and 1 are kept as they are.
        var data = new HeightData
        {
            Minimum = reader.ReadOptionalAttribute(MinimumKey,
                x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
            Preferred = reader.ReadOptionalAttribute(PreferredKey,
                x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
            Maximum = reader.ReadOptionalAttribute(MaximumKey,
                x => LengthValue.Parse(x, CultureInfo.InvariantCulture))
        };
        return data;
    }
}
