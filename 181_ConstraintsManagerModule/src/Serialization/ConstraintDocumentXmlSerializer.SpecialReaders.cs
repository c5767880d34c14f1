/*
 * Turns single XML rule elements into their typed settings objects: fanout control, layer pairs,
 * fabrication testpoints and their usage, hole size, component clearance, unrouted nets and paste
 * mask expansion. Each reader first checks whether the element under the reader matches its rule
 * and returns null if not, so a caller can offer one element to several readers in turn. On a
 * match it reads only that element's attributes through ReadOptionalAttribute, handing it a parser
 * per attribute. None of these methods calls Read, so positioning and advancing the reader stay
 * with the caller.
 */
using System;
using System.Globalization;
using System.Runtime.Versioning;
using System.Xml;
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Rules.Manufacturing;
using ConstraintsManager.Contracts.DataModels.Rules.Placement;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.DataModels.Rules.Testpoints;
using ConstraintsManager.Contracts.Serialization;
using ConstraintsManager.Module.DataModels;
using ConstraintsManager.Module.DataModels.Rules.Diffpair;
using ConstraintsManager.Module.DataModels.Rules.Electrical;
using ConstraintsManager.Module.DataModels.Rules.Impedance;
using ConstraintsManager.Module.DataModels.Rules.Manufacturing;
using ConstraintsManager.Module.DataModels.Rules.Mask;
using ConstraintsManager.Module.DataModels.Rules.Placement;
using ConstraintsManager.Module.DataModels.Rules.Planes;
using ConstraintsManager.Module.DataModels.Rules.Routing;
using ConstraintsManager.Module.DataModels.Rules.SignalIntegrity;
using ConstraintsManager.Module.DataModels.Rules.Testpoints;
using ConstraintsManager.Module.Serilization;
using ConstraintsManager.UI.DataModels.Rules;

namespace ConstraintsManager.Module.Serialization
{
    internal partial class ConstraintDocumentXmlSerializer : IDocumentSerializer
    {
        #region Rule ReadSpecial
        /// <summary>
        /// Each enum attribute goes through the two-argument Enum.Parse, which is case-sensitive: a
        /// member name in the wrong letter case throws ArgumentException, while numeric text such
        /// as "7" is accepted even if no member has that value.
        /// </summary>
        private FanoutControlData? ReadFanoutControl(XmlReader reader)
        {
            // The comparison is ordinal and ignores case, so an element name that differs from
            // FanoutControlKey only in letter case still matches.
            if (!string.Equals(reader.LocalName, FanoutControlKey, StringComparison.OrdinalIgnoreCase))
            {
                // Null means this is not the fanout element, and no attribute has been read yet.
                return null;
            }
            // All four enum attributes are parsed independently, so the BGA settings are read even
            // when Style or Direction is absent.
            return new FanoutControlData
            {
                Style = reader.ReadOptionalAttribute(StyleKey, (value => (FanoutStyle)Enum.Parse(typeof(FanoutStyle), value))),
                Direction = reader.ReadOptionalAttribute(DirectionKey, (value => (FanoutDirectionStyle)Enum.Parse(typeof(FanoutDirectionStyle), value))),
                BgaDirection = reader.ReadOptionalAttribute(BgaDirectionKey, (value => (BGAFanoutDirection)Enum.Parse(typeof(BGAFanoutDirection), value))),
                BgaFanoutViaMode = reader.ReadOptionalAttribute(BgaFanoutViaModeKey, (value => (BGAFanoutViaMode)Enum.Parse(typeof(BGAFanoutViaMode), value))),
            };
        }

        /// <summary>
        /// Reads the element for the layer-pair rule, which carries a single boolean flag.
        /// </summary>
        private LayerPairsData? ReadLayerPairs(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, LayerPairsKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            // bool.Parse accepts "true" or "false" in any letter case and throws FormatException
            // for other text such as "1" or "yes". The boolean reads pass false as a third
            // argument, which the enum and length reads do not.
            return new LayerPairsData
            {
                EnforceLayerPairSettings = reader.ReadOptionalAttribute(EnforceLayerPairSettingsKey, bool.Parse, false),
            };
        }

        /// <summary>
        /// Reads how fabrication testpoints may be used, combining an enum kind with a boolean
        /// flag.
        /// </summary>
        private FabricationTestPointUsageData? ReadFabricationTestPointUsage(XmlReader reader)
        {
            // The same case-insensitive match as the other readers; a non-matching element yields
            // null.
            if (!string.Equals(reader.LocalName, FabricationTestPointUsageKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            return new FabricationTestPointUsageData
            {
                Kind = reader.ReadOptionalAttribute(KindKey, (value => (TestpointValidKind)Enum.Parse(typeof(TestpointValidKind), value))),
                AllowMultiple = reader.ReadOptionalAttribute(AllowMultipleKey, bool.Parse, false),
            };
        }

        /// <summary>
        /// Reads the largest rule here: size and hole limits, grid placement, side selection and
        /// clearances.
        /// </summary>
        private FabricationTestpointData? ReadFabricationTestpoint(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, FabricationTestpointKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            // Length attributes are parsed with the invariant culture, so the text is not
            // interpreted with the machine's regional number format. UseTopSide and UseBottomSide
            // are read separately, and the method does not check whether either is set or whether
            // minimums stay below maximums.
            return new FabricationTestpointData
            {
                MinSize = reader.ReadOptionalAttribute(MinSizeKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
                MinHole = reader.ReadOptionalAttribute(MinHoleKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
                MaxSize = reader.ReadOptionalAttribute(MaxSizeKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
                MaxHole = reader.ReadOptionalAttribute(MaxHoleKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
                PreferredSize = reader.ReadOptionalAttribute(PreferredSizeKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
                PreferredHole = reader.ReadOptionalAttribute(PreferredHoleKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
                UseGrid = reader.ReadOptionalAttribute(UseGridKey, bool.Parse, false),
                GridOriginX = reader.ReadOptionalAttribute(GridOriginXKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
                GridOriginY = reader.ReadOptionalAttribute(GridOriginYKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
                GridSize = reader.ReadOptionalAttribute(GridSizeKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
                GridTolerance = reader.ReadOptionalAttribute(GridToleranceKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
                UnderComponent = reader.ReadOptionalAttribute(UnderComponentKey, bool.Parse, false),
                UseTopSide = reader.ReadOptionalAttribute(UseTopSideKey, bool.Parse, false),
                UseBottomSide = reader.ReadOptionalAttribute(UseBottomSideKey, bool.Parse, false),
                MinInterSpacing = reader.ReadOptionalAttribute(MinInterSpacingKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
                ComponentBodyClearance = reader.ReadOptionalAttribute(ComponentBodyClearanceKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
                BoardEdgeClearance = reader.ReadOptionalAttribute(BoardEdgeClearanceKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
                DistanceToPadHole = reader.ReadOptionalAttribute(DistanceToPadHoleKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
                DistanceToViaHole = reader.ReadOptionalAttribute(DistanceToViaHoleKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
            };
        }

        /// <summary>
        /// Reads hole-size limits that can be given both as absolute lengths and as relative
        /// percentages.
        /// </summary>
        private HoleSizeData? ReadHoleSize(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, HoleSizeKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            // The absolute and percentage bounds are read independently, and all four may be
            // present at once. MeasurementMethod is parsed as an enum with the same case-sensitive
            // rules as the other enum attributes.
            return new HoleSizeData
            {
                Minimum = reader.ReadOptionalAttribute(MinimumKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
                Maximum = reader.ReadOptionalAttribute(MaximumKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
                MinimumPercents = reader.ReadOptionalAttribute(MinimumPercentsKey, x => RelativePercentValue.Parse(x, CultureInfo.InvariantCulture)),
                MaximumPercents = reader.ReadOptionalAttribute(MaximumPercentsKey, x => RelativePercentValue.Parse(x, CultureInfo.InvariantCulture)),
                MeasurementMethod = reader.ReadOptionalAttribute(MeasurementMethodKey, (value => (HoleSizeMeasurementMethod)Enum.Parse(typeof(HoleSizeMeasurementMethod), value))),
            };
        }

        /// <summary>
        /// Reads component clearance, with vertical and horizontal lengths plus flags and a
        /// vertical mode.
        /// </summary>
        private ComponentClearanceData? ReadComponentClearance(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, ComponentClearanceKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            // Each boolean flag and VerticalMode is read on its own. Whether one overrides another
            // is decided wherever the resulting object is used, not here.
            return new ComponentClearanceData
            {
                Vertical = reader.ReadOptionalAttribute(VerticalKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
                Horizontal = reader.ReadOptionalAttribute(HorizontalKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
                ShowActual = reader.ReadOptionalAttribute(ShowActualKey, bool.Parse, false),
                DontCheckWithout3DBody = reader.ReadOptionalAttribute(DontCheckWithout3DBodyKey, bool.Parse, false),
                CheckByBoundary = reader.ReadOptionalAttribute(CheckByBoundaryKey, bool.Parse, false),
                VerticalMode = reader.ReadOptionalAttribute(VerticalModeKey, (value => (VerticalClearanceMode)Enum.Parse(typeof(VerticalClearanceMode), value))),
            };
        }

        /// <summary>
        /// Reads the unrouted-net rule, whose only attribute is the incomplete-connection check
        /// flag.
        /// </summary>
        private UnRoutedNetData? ReadUnRoutedNet(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, UnRoutedNetKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            // An element that matches but has no attributes still produces an object, because
            // every read here is optional.
            return new UnRoutedNetData
            {
                ChkForIncompleteConnections = reader.ReadOptionalAttribute(ChkForIncompleteConnectionsKey, bool.Parse, false),
            };
        }

        /// <summary>
        /// Reads paste mask expansion, which holds both a length expansion and a percentage.
        /// </summary>
        private PasteMaskExpansionData? ReadPasteMaskExpansion(XmlReader reader)
        {
            if (!string.Equals(reader.LocalName, PasteMaskExpansionKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            // Expansion and Percents are both parsed regardless of UsePercents, so a document can
            // carry both values. Choosing between them is left to the code that consumes the
            // object. The top and bottom paste flags are read separately from UsePaste.
            return new PasteMaskExpansionData
            {
                Expansion = reader.ReadOptionalAttribute(ExpansionKey, x => LengthValue.Parse(x, CultureInfo.InvariantCulture)),
                UsePaste = reader.ReadOptionalAttribute(UsePasteKey, bool.Parse, false),
                UsePercents = reader.ReadOptionalAttribute(UsePercentsKey, bool.Parse, false),
                UseTopPaste = reader.ReadOptionalAttribute(UseTopPasteKey, bool.Parse, false),
                UseBottomPaste = reader.ReadOptionalAttribute(UseBottomPasteKey, bool.Parse, false),
                Percents = reader.ReadOptionalAttribute(PercentsKey, x => RelativePercentValue.Parse(x, CultureInfo.InvariantCulture)),
            };
        }

        #endregion
    }
}
