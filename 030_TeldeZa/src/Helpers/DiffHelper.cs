/*
 * Converts between length units, reads part, net, parameter and class properties as text, and
 * formats sizes, areas, masses, angles, rectangles and locations as invariant strings after
 * converting them to mils, ounces or radians. Difference trees are walked by enumerators that drop
 * any property named in a "Kind.Property" skip set. Those enumerators feed equality, subset and
 * conflict tests that recurse over child differences matched by handle. The UI string helpers
 * produce and parse the same "Kind.Property" form, so skip sets built from user text match what
 * IsPropInList looks for.
 */
namespace TeldeZa.Helpers
{
    using RT_Comparison.Interfaces;
    using RT_PCB;
    using RT_Workspace;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;

    using TeldeZa.Contracts;
    using TeldeZa.Contracts.Differences;
    using TeldeZa.Contracts.Report;
    using TeldeZa.Contracts.Serialization;

    /// <summary>
    /// Holds no fields, so every method's result depends only on its arguments and the objects they
    /// reach.
    /// </summary>
    public static class DiffHelper
    {
        #region App constants

        /// <summary>
        /// Gives the decimal digit count for a unit: Mils gives 2 and Millimeters gives 4. Any
        /// other value falls back to the mil figure of 2.
        /// </summary>
        public static int DecimalDigits(this LengthUnit lengthUnit)
        {
            switch (lengthUnit)
            {
                case LengthUnit.Mils:
                    return 2;

                case LengthUnit.Millimeters:
                    return 4;

                default:
                    return 2;
            }
        }

        /// <summary>
        /// Maps the app unit onto the PCB unit enum. Millimeters becomes metric, and Mils or any
        /// unlisted value becomes imperial, so the default sits on the same side as DecimalDigits.
        /// </summary>
        public static TUnit ToPcbUnit(this LengthUnit lengthUnit)
        {
            switch (lengthUnit)
            {
                case LengthUnit.Mils:
                    return TUnit.eImperial;

                case LengthUnit.Millimeters:
                    return TUnit.eMetric;

                default:
                    return TUnit.eImperial;
            }
        }

        /// <summary>
        /// Reverses ToPcbUnit for the two known values, so Millimeters → eMetric → Millimeters
        /// round-trips. An unknown PCB unit also maps to Mils, so unknown values collapse to Mils.
        /// </summary>
        public static LengthUnit ToLengthUnit(this TUnit pcbUnit)
        {
            switch (pcbUnit)
            {
                case TUnit.eMetric:
                    return LengthUnit.Millimeters;

                case TUnit.eImperial:
                    return LengthUnit.Mils;

                default:
                    return LengthUnit.Mils;
            }
        }
        #endregion

        #region String representation

        /// <summary>
        /// Chooses the text by the object's reported kind rather than by a type test. Parts show
        /// their full physical designator, parameters their full name, and every other kind its
        /// long descriptor string. Each cast relies on the reported kind matching the interface.
        /// </summary>
        public static string GetDisplayText(this IDMObject obj)
        {
            switch (obj.DM_ObjectKind())
            {
                case TWorkspaceObjectId.eIdPart:
                    return ((IPart)obj).DM_FullPhysicalDesignator();

                case TWorkspaceObjectId.eIdParameter:
                    return ((IParameter)obj).DM_FullName();

                default:
                    return obj.DM_LongDescriptorString();
            }
        }

        /// <summary>
        /// Returns a readable label for a property. Only the ten listed members have labels;
        /// VaultGUID, ItemGUID, RevisionGUID or any other member throws NotImplementedException,
        /// even though GetPropertyValue can read those three.
        /// </summary>
        public static string GetName(this DmObjectProperty property)
        {
            return property switch
            {
                DmObjectProperty.Designator => "Designator",
                DmObjectProperty.Comment => "Comment",
                DmObjectProperty.Description => "Description",
                DmObjectProperty.NetName => "Net Name",
                DmObjectProperty.DesignItemId => "Design Item ID",
                DmObjectProperty.LibraryLink => "Library Link",
                DmObjectProperty.Footprint => "Footprint",
                DmObjectProperty.Value => "Value",
                DmObjectProperty.Name => "Name",
                DmObjectProperty.LibrarySource => "Library Source",
                _ => throw new NotImplementedException(property.ToString()),
            };
        }

        /// <summary>
        /// Reads one property of a design object as text. A null object gives null. An object of
        /// the wrong interface for the property gives an explanatory message string instead of
        /// throwing, so callers that show the result display that message as the value. Only a
        /// property member with no case throws.
        /// </summary>
        public static string GetPropertyValue(this IDMObject obj, DmObjectProperty property)
        {
            // Builds the message shared by every case, naming the object's kind string and the
            // requested property. For example, a net asked for Designator yields a message naming
            // the net's kind and Designator.
            string InappropriateObjectType()
            {
                return $"Inappropriate object type ({obj.DM_ObjectKindString()} for property {property})";
            }

            // Must run before the switch: `as` on null gives null, which would route to
            // InappropriateObjectType, and that helper calls a method on obj.
            if (obj == null)
                return null;

            switch (property)
            {
                case DmObjectProperty.Designator:
                    {
                        var part = obj as IPart;
                        return part != null ? part.DM_FullPhysicalDesignator() : InappropriateObjectType();
                    }

                case DmObjectProperty.Comment:
                    {
                        var part = obj as IPart;
                        return part != null ? part.DM_Comment() : InappropriateObjectType();
                    }

                case DmObjectProperty.Description:
                    {
                        var part = obj as IPart;
                        return part != null ? part.DM_Description() : InappropriateObjectType();
                    }

                case DmObjectProperty.NetName:
                    {
                        var net = obj as INet;
                        return net != null ? net.DM_FullNetName() : InappropriateObjectType();
                    }

                case DmObjectProperty.DesignItemId:
                    {
                        // Reads the design item ID and the GUIDs through IPartProperties rather
                        // than IPart, so any object implementing that interface qualifies.
                        var part = obj as IPartProperties;
                        return part != null ? part.DM_DesignItemID() : InappropriateObjectType();
                    }

                // Both members give the same combined text, with the vault, item and revision
                // GUIDs joined as "VaultGUID=…; ItemGUID=…; RevisionGUID=…". A change in any one
                // GUID therefore changes the value.
                case DmObjectProperty.LibraryLink:
                case DmObjectProperty.LibrarySource:
                    {
                        var part = obj as IPartProperties;
                        return part != null ? $"VaultGUID={part.DM_VaultGUID()}; ItemGUID={part.DM_ItemGUID()}; RevisionGUID={part.DM_RevisionGUID()}" : InappropriateObjectType();
                    }

                case DmObjectProperty.Footprint:
                    {
                        var part = obj as IPart;
                        return part != null ? part.DM_Footprint() : InappropriateObjectType();
                    }

                // Each of the three GUID members below returns its GUID alone, so one part of the
                // link can be compared on its own.
                case DmObjectProperty.VaultGUID:
                    {
                        var part = obj as IPartProperties;
                        return part != null ? part.DM_VaultGUID() : InappropriateObjectType();
                    }

                case DmObjectProperty.ItemGUID:
                    {
                        var part = obj as IPartProperties;
                        return part != null ? part.DM_ItemGUID() : InappropriateObjectType();
                    }

                case DmObjectProperty.RevisionGUID:
                    {
                        var part = obj as IPartProperties;
                        return part != null ? part.DM_RevisionGUID() : InappropriateObjectType();
                    }

                case DmObjectProperty.Value:
                    {
                        var param = obj as IParameter;
                        return param != null ? param.DM_Value() : InappropriateObjectType();
                    }

                case DmObjectProperty.Name:
                    {
                        // A class's name, or a parameter's (the groups of parameter changes are named so).
                        if (obj is IParameter parameter)
                            return parameter.DM_Name();
                        // Reached only when the object is not a parameter. Classes give their
                        // name; anything else gives the message string.
                        var objCls = obj as IObjectClass;
                        return objCls != null ? objCls.DM_Name() : InappropriateObjectType();
                    }

                default:
                    throw new NotImplementedException(property.ToString());
            }
        }

        /// <summary>
        /// Packs the three GUIDs that GetPropertyValue joins for LibraryLink into a LibraryLink
        /// object, for structured rather than text use.
        /// </summary>
        public static LibraryLink GetLibraryLink(this IPartProperties part)
        {
            return new LibraryLink()
            {
                VaultGUID = part.DM_VaultGUID(),
                ItemGUID = part.DM_ItemGUID(),
                RevisionGUID = part.DM_RevisionGUID(),
            };
        }

        /// <summary>
        /// Parses a changes-kind name with Enum.TryParse, which here is case-sensitive and also
        /// accepts numeric text. Null, empty or unmatched input throws InvalidOperationException
        /// naming the input rather than returning a default.
        /// </summary>
        public static TCMP_ChangesKind GetChangesKind(string str)
        {
            if (!Enum.TryParse<TCMP_ChangesKind>(str, out TCMP_ChangesKind kind))
                throw new InvalidOperationException("Unknown ChangesKind: " + str);
            return kind;
        }
        #endregion

        #region Conversions Core -> String

        /// <summary>
        /// Formats with the invariant extension alone; no DecimalDigits count is applied here.
        /// </summary>
        public static string GetSizeStrFromMil(double milSize)
        {
            return milSize.ToStringInvariant();
        }

        /// <summary>
        /// Converts the core coordinate to mils before formatting, so size strings from coordinates
        /// are in mils regardless of any LengthUnit.
        /// </summary>
        public static string GetSizeStrFromCoord(this int coordSize)
        {
            return GetSizeStrFromMil(coordSize.CoordToMil());
        }

        /// <summary>
        /// Treats int.MaxValue as a tolerance with no value and returns null rather than a huge
        /// size. Every other value, zero included, is formatted as a size.
        /// </summary>
        public static string GetToleranceStrFromCoord(int tolerance)
        {
            return tolerance != int.MaxValue ? GetSizeStrFromCoord(tolerance) : null;
        }

        /// <summary>
        /// CoordToMil converts a length, so the area goes through the side of its equivalent
        /// square, which is converted and then squared back. For example, 400 square coords have a
        /// side of 20 coords; that side is converted to mils and squared to give square mils.
        /// </summary>
        public static string GetAreaStrFromCoord(double coordArea)
        {
            double milSide = Math.Sqrt(coordArea).CoordToMil();
            return GetSizeStrFromMil(milSide * milSide);
        }

        /// <summary>
        /// Converts layer-stack lengths from any of several units to mils, so the output matches
        /// the coordinate size strings. A value without HasValue, or in an unlisted unit, gives
        /// null.
        /// </summary>
        public static string GetSizeStrFromLengthValue(Rt_LayerStackManager.Interfaces.TLsmSdkLengthValue value)
        {
            if (!value.HasValue)
                return null;
            switch (value.LengthUnit)
            {
                case Rt_LayerStackManager.Interfaces.TLsmSdkLengthUnit.LsmSdkLengthUnit_Mil:
                    return GetSizeStrFromMil(value.Value);

                case Rt_LayerStackManager.Interfaces.TLsmSdkLengthUnit.LsmSdkLengthUnit_Inch:
                    return GetSizeStrFromMil(value.Value.InchToMil());

                case Rt_LayerStackManager.Interfaces.TLsmSdkLengthUnit.LsmSdkLengthUnit_Millimeter:
                    return GetSizeStrFromMil(value.Value.MillimetersToMil());

                case Rt_LayerStackManager.Interfaces.TLsmSdkLengthUnit.LsmSdkLengthUnit_Centimeter:
                    return GetSizeStrFromMil(value.Value.CentimetersToMil());

                case Rt_LayerStackManager.Interfaces.TLsmSdkLengthUnit.LsmSdkLengthUnit_Meter:
                    return GetSizeStrFromMil(value.Value.MetersToMil());

                default:
                    return null;
            }
        }

        /// <summary>
        /// Normalises masses to ounces before formatting; ounce values pass through unchanged. A
        /// value without HasValue, or in an unlisted unit, gives null.
        /// </summary>
        public static string GetMassStrFromMassValue(Rt_LayerStackManager.Interfaces.TLsmSdkMassValue value)
        {
            if (!value.HasValue)
                return null;
            var intMass = value.Value;
            switch (value.MassUnit)
            {
                case Rt_LayerStackManager.Interfaces.TLsmSdkMassUnit.LsmSdkMassUnit_Gram:
                    return GetMassStrFromNullableValue(intMass.GramToOunce());

                case Rt_LayerStackManager.Interfaces.TLsmSdkMassUnit.LsmSdkMassUnit_Kilogram:
                    return GetMassStrFromNullableValue(intMass.KilogramToOunce());

                case Rt_LayerStackManager.Interfaces.TLsmSdkMassUnit.LsmSdkMassUnit_Ounce:
                    return GetMassStrFromNullableValue(intMass);

                case Rt_LayerStackManager.Interfaces.TLsmSdkMassUnit.LsmSdkMassUnit_Pound:
                    return GetMassStrFromNullableValue(intMass.PoundToOunce());

                case Rt_LayerStackManager.Interfaces.TLsmSdkMassUnit.LsmSdkMassUnit_Milligram:
                    return GetMassStrFromNullableValue(intMass.MilligramToOunce());

                case Rt_LayerStackManager.Interfaces.TLsmSdkMassUnit.LsmSdkMassUnit_Microgram:
                    return GetMassStrFromNullableValue(intMass.MicrogramToOunce());

                case Rt_LayerStackManager.Interfaces.TLsmSdkMassUnit.LsmSdkMassUnit_Nanogram:
                    return GetMassStrFromNullableValue(intMass.NanogramToOunce());

                default:
                    return null;
            }
        }

        /// <summary>
        /// Both overloads follow one rule: a missing value yields null and a present one its
        /// invariant text. This one takes the layer-stack SDK nullable type; the next takes a plain
        /// nullable double.
        /// </summary>
        public static string GetDoubleStrFromNullableValue(Rt_LayerStackManager.Interfaces.TLsmSdkNullableDouble value)
        {
            return value.HasValue ? value.Value.ToStringInvariant() : null;
        }

        public static string GetDoubleStrFromNullableValue(this double? value)
        {
            return value.HasValue ? value.Value.ToStringInvariant() : null;
        }

        /// <summary>
        /// Formats a mass already converted to ounces by GetMassStrFromMassValue; a null value
        /// stays null.
        /// </summary>
        public static string GetMassStrFromNullableValue(double? value)
        {
            return value.HasValue ? value.Value.ToStringInvariant() : null;
        }

        /// <summary>
        /// Formats the value as given, with no conversion, so angle strings are in radians.
        /// </summary>
        public static string GetAngleStrFromRad(double angleInRad)
        {
            return angleInRad.ToStringInvariant();
        }

        /// <summary>
        /// Passes degrees through ToRadians before formatting, so degree and radian inputs end in
        /// the same output unit as GetAngleStrFromRad.
        /// </summary>
        public static string GetAngleStrFromDeg(this double angleInDeg)
        {
            return GetAngleStrFromRad(angleInDeg.ToRadians());
        }

        /// <summary>
        /// Writes four space-separated invariant numbers in the fixed order x1 y1 x2 y2. Readers of
        /// the string depend on that order.
        /// </summary>
        public static string GetRectStrFromMil(double milX1, double milY1, double milX2, double milY2)
        {
            return $"{milX1.ToStringInvariant()} {milY1.ToStringInvariant()} {milX2.ToStringInvariant()} {milY2.ToStringInvariant()}";
        }

        /// <summary>
        /// Converts each corner coordinate to mils separately, then delegates the formatting.
        /// </summary>
        public static string GetRectStrFromCoord(int coordX1, int coordY1, int coordX2, int coordY2)
        {
            return GetRectStrFromMil(coordX1.CoordToMil(), coordY1.CoordToMil(), coordX2.CoordToMil(), coordY2.CoordToMil());
        }

        /// <summary>
        /// Reads the rectangle's fields in the order x1, y1, x2, y2 that GetRectStrFromCoord
        /// expects.
        /// </summary>
        public static string GetRectStr(this Basic.TCoordRect rect)
        {
            return GetRectStrFromCoord(rect.x1, rect.y1, rect.x2, rect.y2);
        }

        /// <summary>
        /// Writes the location as "x y" with one space, the same separator as the rectangle string.
        /// </summary>
        public static string GetLocationStrFromMil(double milX, double milY)
        {
            return milX.ToStringInvariant() + " " + milY.ToStringInvariant();
        }

        /// <summary>
        /// Takes the X coordinate as the receiver, so a call reads x.GetLocationStrFromCoord(y).
        /// Both values are converted to mils.
        /// </summary>
        public static string GetLocationStrFromCoord(this int coordX, int coordY)
        {
            return GetLocationStrFromMil(coordX.CoordToMil(), coordY.CoordToMil());
        }
        #endregion

        #region Core wrappers

        /// <summary>
        /// When start and end are the same layer object, returns that layer's upper-case handle;
        /// otherwise returns "START-END" with both handles upper-cased. The comparison is by
        /// reference. A null layer contributes an empty string to the range form, and two null
        /// layers give null.
        /// </summary>
        public static string GetLayerHandle(this ICMP_Primitive prim)
        {
            ICMP_Layer startLayer = prim.GetStartLayer();
            ICMP_Layer endLayer = prim.GetEndLayer();
            return startLayer == endLayer ? startLayer?.GetHandle()?.ToUpper() : $"{startLayer?.GetHandle()?.ToUpper()}-{endLayer?.GetHandle()?.ToUpper()}";
        }

        /// <summary>
        /// Lazily yields each property value whose "Kind.Property" or "Group.Property" name is not
        /// in skipProps; a null skipProps keeps all of them. The count is re-read on every pass,
        /// and GetPropertyValue(i) is called twice per kept item: once to test its name and once to
        /// yield it.
        /// </summary>
        public static IEnumerable<ICMP_PropertyValue> EnumeratePropertyValues(this ICMP_ObjectDifference difference, HashSet<string> skipProps = null)
        {
            for (int i = 0; i < difference.GetPropertyValueCount(); ++i)
            {
                if (!difference.IsPropInList(difference.GetPropertyValue(i).GetName(), skipProps))
                    yield return difference.GetPropertyValue(i);
            }
        }

        /// <summary>
        /// Applies the same filter as EnumeratePropertyValues, but over all property differences,
        /// simple or not.
        /// </summary>
        public static IEnumerable<ICMP_PropertyDifference> EnumeratePropertyDifferences(this ICMP_ObjectDifference difference, HashSet<string> skipProps = null)
        {
            for (int i = 0; i < difference.GetPropertyDifferenceCount(); ++i)
            {
                if (!difference.IsPropInList(difference.GetPropertyDifference(i).GetName(), skipProps))
                    yield return difference.GetPropertyDifference(i);
            }
        }

        /// <summary>
        /// Keeps only ICMP_SimplePropertyDifference items, then applies the skip filter. Other
        /// difference kinds are dropped silently, so the comparison methods below never see them.
        /// </summary>
        public static IEnumerable<ICMP_SimplePropertyDifference> EnumerateSimplePropertyDifferences(this ICMP_ObjectDifference difference, HashSet<string> skipProps = null)
        {
            for (int i = 0; i < difference.GetPropertyDifferenceCount(); ++i)
            {
                var prop = difference.GetPropertyDifference(i) as ICMP_SimplePropertyDifference;
                if (prop != null && !difference.IsPropInList(prop.GetName(), skipProps))
                    yield return prop;
            }
        }

        /// <summary>
        /// When addThis is set, first yields the difference itself if it passes the predicate, then
        /// each item from ExpandObjectDifferences(recursive) that passes; a null predicate keeps
        /// all. As an iterator it runs nothing, not even the expansion, until enumeration starts,
        /// and each new enumeration expands again.
        /// </summary>
        public static IEnumerable<ICMP_ObjectDifference> EnumerateObjectDifferences(this ICMP_ObjectDifference difference, bool addThis = false, bool recursive = false, Func<ICMP_ObjectDifference, bool> predicate = null)
        {
            if (addThis)
                if (predicate == null || predicate(difference))
                    yield return difference;

            var diffList = difference.ExpandObjectDifferences(recursive);
            for (int i = 0; i < diffList.GetCount(); ++i)
            {
                if (predicate == null || predicate(diffList.Get(i)))
                    yield return diffList.Get(i);
            }
        }

        /// <summary>
        /// Wraps needExpanding in a NeedExpandObjectDiffCallback for the expansion and yields every
        /// item of the resulting list, with no filter. It does not itself yield the receiving
        /// difference.
        /// </summary>
        public static IEnumerable<ICMP_ObjectDifference> EnumerateObjectDifferencesWithCallback(this ICMP_ObjectDifference difference, Func<ICMP_ObjectDifference, bool> needExpanding)
        {
            var diffList = difference.ExpandObjectDifferencesWithCallback(new Contracts.Differences.NeedExpandObjectDiffCallback(needExpanding));
            for (int i = 0; i < diffList.GetCount(); ++i)
            {
                yield return diffList.Get(i);
            }
        }

        /// <summary>
        /// Returns true for a null or empty handle. Handles are the key that SameObjectDifferences,
        /// IsSubsetOf and HavePropertiesConflicts match on.
        /// </summary>
        public static bool IsEmptyHandle(this ICMP_ObjectDifference difference)
        {
            return string.IsNullOrEmpty(difference.GetHandle());
        }
        #endregion

        #region Checks for diff presence

        /// <summary>
        /// Builds a new set on every call, so one caller can add to it without affecting others.
        /// Entries use the "Kind.Property" form that IsPropInList checks and name net and XSignal
        /// measures, such as counts and lengths, which can be passed as skipProps to leave them out
        /// of comparisons.
        /// </summary>
        public static HashSet<string> GetReadOnlyProperties()
        {
            return new HashSet<string>()
            {
                "Net.Delay",
                "Net.MinWidth",
                "Net.MaxWidth",
                "Net.PinCount",
                "Net.ViaCount",
                "Net.TrackCount",
                "Net.ArcCount",
                "Net.RoutedLength",
                "Net.Geometry",

                "XSignal.Length",
                "XSignal.RoutedLength",
                "XSignal.UnroutedLength",
                "XSignal.PinPackageLength",
            };
        }

        /// <summary>
        /// A property is listed when "ObjectKind.Property" is in the set or, for a difference with
        /// a non-empty object group, "ObjectGroup.Property". For example, kind "Net" with property
        /// "Delay" matches "Net.Delay". A null set lists nothing.
        /// </summary>
        private static bool IsPropInList(this ICMP_ObjectDifference difference, string propName, HashSet<string> propList)
        {
            if (propList == null)
                return false;
            if (propList.Contains(difference.GetObjectKind() + "." + propName))
                return true;
            return !string.IsNullOrEmpty(difference.GetObjectGroup()) && propList.Contains(difference.GetObjectGroup() + "." + propName);
        }

        /// <summary>
        /// Compares positionally, not by name lookup. Simple differences must agree in count, name
        /// and new value at each index, and plain property values in count, name and value. Old
        /// values are not compared, so two differences reaching the same result match. Skipped
        /// properties are removed from both sides before counting.
        /// </summary>
        private static bool SameObjectDifferenceProps(ICMP_ObjectDifference difference1, ICMP_ObjectDifference difference2, HashSet<string> skipProps = null)
        {
            var simplePropList1 = difference1.EnumerateSimplePropertyDifferences(skipProps).ToList();
            var simplePropList2 = difference2.EnumerateSimplePropertyDifferences(skipProps).ToList();
            if (simplePropList1.Count != simplePropList2.Count)
                return false;
            for (int i = 0; i < simplePropList1.Count; ++i)
            {
                var prop1 = simplePropList1[i];
                var prop2 = simplePropList2[i];
                if (prop1.GetName() != prop2.GetName())
                    return false;
                if (prop1.GetNewValue() != prop2.GetNewValue())
                    return false;
            }

            var propList1 = difference1.EnumeratePropertyValues(skipProps).ToList();
            var propList2 = difference2.EnumeratePropertyValues(skipProps).ToList();
            if (propList1.Count != propList2.Count)
                return false;
            for (int i = 0; i < propList1.Count; ++i)
            {
                var prop1 = propList1[i];
                var prop2 = propList2[i];
                if (prop1.GetName() != prop2.GetName())
                    return false;
                if (prop1.GetValue() != prop2.GetValue())
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Tests recursive structural equality. Handles and change kinds must match, and two
        /// removals of the same handle count as equal without further checks. Otherwise the
        /// properties must match and the direct children must pair one to one after sorting by
        /// handle, each pair compared recursively with the same skip set.
        /// </summary>
        public static bool SameObjectDifferences(ICMP_ObjectDifference difference1, ICMP_ObjectDifference difference2, HashSet<string> skipProps = null)
        {
            if (difference1.GetHandle() != difference2.GetHandle())
                return false;

            if (difference1.GetChangesKind() != difference2.GetChangesKind())
                return false;

            if (difference1.GetChangesKind() == TCMP_ChangesKind.Removed)
                return true;

            if (!SameObjectDifferenceProps(difference1, difference2, skipProps))
                return false;

            // Takes direct children only (recursive false); depth comes from the recursive call on
            // each pair.
            var objDiffList1 = difference1.EnumerateObjectDifferences(false, false).ToList();
            var objDiffList2 = difference2.EnumerateObjectDifferences(false, false).ToList();
            if (objDiffList1.Count != objDiffList2.Count)
                return false;
            // Sorts the lists built by ToList, not the differences themselves, so children with
            // matching handles line up by index whatever order the expansion returned.
            SortByHandle(objDiffList1);
            SortByHandle(objDiffList2);
            for (int i = 0; i < objDiffList1.Count; ++i)
            {
                if (!SameObjectDifferences(objDiffList1[i], objDiffList2[i], skipProps))
                    return false;
            }

            return true;
        }

        // Is this difference a subset of a given main difference's properties?
        public static bool IsSubsetOf(this ICMP_ObjectDifference mainDiff, ICMP_ObjectDifference subsetDiff, HashSet<string> skipProps = null)
        {
            // Treats mainDiff, the receiver, as the containing difference: subsetDiff may hold no
            // change that mainDiff lacks. When both remove the same handle, subsetDiff counts as a
            // subset whatever else either holds.
            if (mainDiff.GetHandle() != subsetDiff.GetHandle())
                return false;

            if (mainDiff.GetChangesKind() != subsetDiff.GetChangesKind())
                return false;

            if (mainDiff.GetChangesKind() == TCMP_ChangesKind.Removed)
                return true;

            // Simple properties
            var propDict1 = mainDiff.EnumerateSimplePropertyDifferences(skipProps).TryToDictionary(p => p.GetName(), p => p);
            // Each simple change in subsetDiff must appear in mainDiff under the same name with
            // the same new value; extra changes in mainDiff are allowed. Lookup is by name, so
            // order does not matter. Unlike SameObjectDifferences, plain property values are not
            // checked.
            foreach (var prop2 in subsetDiff.EnumerateSimplePropertyDifferences(skipProps).ToList())
            {
                if (!propDict1.TryGetValue(prop2.GetName(), out var prop1))
                    return false;
                if (prop1.GetNewValue() != prop2.GetNewValue())
                    return false;
            }

            // Object differences
            var objDiffDict1 = mainDiff.EnumerateObjectDifferences(false, false).TryToDictionary(o => o.GetHandle(), o => o);
            // Each child of subsetDiff must find a mainDiff child with the same handle and be a
            // subset of it in turn. For example, a main difference with children A and B contains
            // one with only A, provided A's changes agree.
            foreach (var objDiff2 in subsetDiff.EnumerateObjectDifferences(false, false).ToList())
            {
                if (!objDiffDict1.TryGetValue(objDiff2.GetHandle(), out var objDiff1))
                    return false;
                if (!IsSubsetOf(objDiff1, objDiff2, skipProps))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Detects two updates of one object that cannot both apply. Differing handles, differing
        /// change kinds, or any kind other than Updated give false. A conflict is a shared simple
        /// property with different new values, a shared child that conflicts in turn, or any child
        /// of difference2 marked Added.
        /// </summary>
        public static bool HavePropertiesConflicts(ICMP_ObjectDifference difference1, ICMP_ObjectDifference difference2, HashSet<string> skipProps = null)
        {
            if (difference1.GetHandle() != difference2.GetHandle())
                return false;

            if (difference1.GetChangesKind() != difference2.GetChangesKind())
                return false;

            if (difference1.GetChangesKind() != TCMP_ChangesKind.Updated)
                return false;

            // Simple properties
            var propDict1 = difference1.EnumerateSimplePropertyDifferences(skipProps).TryToDictionary(p => p.GetName(), p => p);
            // A property changed on only one side is not a conflict. Only a name present on both
            // sides with different new values returns true, e.g. Width set to 10 on one side and
            // 12 on the other.
            foreach (var prop2 in difference2.EnumerateSimplePropertyDifferences(skipProps).ToList())
            {
                if (propDict1.TryGetValue(prop2.GetName(), out var prop1))
                {
                    if (prop1.GetNewValue() != prop2.GetNewValue())
                        return true;
                }
            }

            // Object differences
            var objDiffDict1 = difference1.EnumerateObjectDifferences(false, false).TryToDictionary(o => o.GetHandle(), o => o);
            foreach (var objDiff2 in difference2.EnumerateObjectDifferences(false, false).ToList())
            {
                if (objDiffDict1.TryGetValue(objDiff2.GetHandle(), out var objDiff1))
                {
                    if (HavePropertiesConflicts(objDiff1, objDiff2, skipProps))
                        return true;
                }

                // Checked for every child of difference2, matched or not, so an added child there
                // is a conflict even with no counterpart in difference1. The test is one-sided:
                // added children of difference1 alone never trigger it.
                if (objDiff2.GetChangesKind() == TCMP_ChangesKind.Added)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Sorts the list in place by handle using culture-sensitive string.CompareTo. Null items
        /// and null handles are compared as empty strings, so they sort first.
        /// </summary>
        private static void SortByHandle(this List<ICMP_ObjectDifference> objDiffList)
        {
            objDiffList.Sort((c1, c2) =>
            {
                string handle1 = c1?.GetHandle() ?? string.Empty;
                string handle2 = c2?.GetHandle() ?? string.Empty;
                return handle1.CompareTo(handle2);
            });
        }
        #endregion

        #region Stuff

        /// <summary>
        /// Turns simple differences into values describing the state after the change: name,
        /// display text, new value and new metadata. Non-simple differences are dropped.
        /// </summary>
        public static IEnumerable<ICMP_PropertyValue> ConvertToPropertyValues(this IEnumerable<ICMP_PropertyDifference> propDifferences)
        {
            foreach (var diff in propDifferences)
            {
                if (diff is ICMP_SimplePropertyDifference simpleDiff)
                {
                    yield return new Contracts.Differences.PropertyValue(simpleDiff.GetName(), simpleDiff.GetDisplayText(), simpleDiff.GetNewValue(), simpleDiff.GetNewMetadata());
                }
            }
        }

        /// <summary>
        /// Wraps each value as a simple property difference, passing null as the third and fifth
        /// constructor arguments and the value and metadata as the fourth and sixth. The result can
        /// then go where differences are expected; ConvertToPropertyValues performs the opposite
        /// direction.
        /// </summary>
        public static IEnumerable<ICMP_SimplePropertyDifference> ConvertToPropertyDifferences(this IEnumerable<ICMP_PropertyValue> propValues)
        {
            foreach (var prop in propValues)
            {
                yield return new Contracts.Differences.SimplePropertyDifference(prop.GetName(), prop.GetDisplayText(), null, prop.GetValue(), null, prop.GetMetadata());
            }
        }

        /// <summary>
        /// Returns the first value whose name equals propName exactly (case-sensitive), or null
        /// when none does.
        /// </summary>
        public static ICMP_PropertyValue FindPropertyByName(this IEnumerable<ICMP_PropertyValue> properties, string propName)
        {
            return properties.Where(p => p.GetName() == propName).FirstOrDefault();
        }

        /// <summary>
        /// Performs the same exact-name lookup over differences and returns the first match, or
        /// null.
        /// </summary>
        public static ICMP_PropertyDifference FindPropertyDifferenceByName(this IEnumerable<ICMP_PropertyDifference> propertyDifferences, string name)
        {
            return propertyDifferences.Where(p => p.GetName() == name).FirstOrDefault();
        }

        /// <summary>
        /// For an added object, searches the property values as they are. Otherwise the simple
        /// differences are first converted, so their new values are searched and non-simple
        /// differences cannot be found this way. Both lists are built in full before the lookup.
        /// </summary>
        public static ICMP_PropertyValue FindPropertyByName(this ICMP_ObjectDifference changes, string propName)
        {
            var propValues = changes.GetChangesKind() == TCMP_ChangesKind.Added ?
                                        changes.EnumeratePropertyValues().ToList() :
                                        changes.EnumeratePropertyDifferences().ConvertToPropertyValues().ToList();
            return propValues.FindPropertyByName(propName);
        }

        /// <summary>
        /// Fills a new ObjectDifference from the source and reverses that new object; Reverse is
        /// never called on sourceDifference.
        /// </summary>
        public static ICMP_ObjectDifference GetReversedCopy(this ICMP_ObjectDifference sourceDifference)
        {
            var result = new Contracts.Differences.ObjectDifference();
            result.CopyFrom(sourceDifference);
            result.Reverse();
            return result;
        }

        /// <summary>
        /// These three kind tests compare GetObjectKind to fixed names, exactly and
        /// case-sensitively. None of "ConnectedObjects", "RuleClearanceMatrix" or
        /// "RuleClearanceMatrixItem" is among the names ToObjectKindName returns.
        /// </summary>
        public static bool IsConnectionObject(this ICMP_ObjectDifference difference)
        {
            return difference.GetObjectKind() == "ConnectedObjects";
        }

        public static bool IsClearanceMatrix(this ICMP_ObjectDifference difference)
        {
            return difference.GetObjectKind() == "RuleClearanceMatrix";
        }

        public static bool IsClearanceMatrixItem(this ICMP_ObjectDifference difference)
        {
            return difference.GetObjectKind() == "RuleClearanceMatrixItem";
        }

        /// <summary>
        /// Parses the difference's metadata JSON into the requested type and returns whether that
        /// succeeded. A null difference passes null metadata to TryParseJson, whose result then
        /// decides the return value.
        /// </summary>
        public static bool GetClearanceMatrixMetadata(this ICMP_ObjectDifference diffObj, out ClearanceMatrixRuleItemMetadata metadata)
        {
            return CommonHelper.TryParseJson(diffObj?.GetMetadata(), out metadata);
        }

        public static bool GetBoardMetadata(this ICMP_ObjectDifference diffObj, out PcbBoardMetadata metadata)
        {
            return CommonHelper.TryParseJson(diffObj?.GetMetadata(), out metadata);
        }

        /// <summary>
        /// Requires a non-null diffObj. If the metadata does not parse, IsKeepOut gives false and
        /// GetUnionIndex gives 0, which cannot be told apart from a parsed index of zero.
        /// </summary>
        public static bool IsKeepOut(this ICMP_ObjectDifference diffObj)
        {
            return CommonHelper.TryParseJson(diffObj.GetMetadata(), out PcbPrimitiveMetadata metadata) && metadata.IsKeepOut;
        }

        public static int GetUnionIndex(this ICMP_ObjectDifference diffObj)
        {
            return CommonHelper.TryParseJson(diffObj.GetMetadata(), out PcbPrimitiveMetadata metadata) ? metadata.UnionIndex : 0;
        }
        #endregion

        #region SDK

        /// <summary>
        /// Maps an SDK object id to a kind name string, not always the enum's own: Poly gives
        /// "PolygonPour", ComponentBody "3DBody", BoardOutline "BoardShape", OLEObject
        /// "OLEMetadata", Rule_DifferentialPairs "RuleDifferentialPairsRouting" and
        /// Rule_UnpouredPolygon "RuleModifiedPolygon". Callers must handle the null returned for
        /// unlisted ids.
        /// </summary>
        public static string ToObjectKindName(this TViewableObjectID objectId)
        {
            switch (objectId)
            {
                case TViewableObjectID.eViewableObject_Arc:
                    return "Arc";
                case TViewableObjectID.eViewableObject_Pad:
                    return "Pad";
                case TViewableObjectID.eViewableObject_Via:
                    return "Via";
                case TViewableObjectID.eViewableObject_Track:
                    return "Track";
                // Maps both text ids, the plain one and the _v6 one, to one name so they compare
                // as the same kind.
                case TViewableObjectID.eViewableObject_Text:
                case TViewableObjectID.eViewableObject_Text_v6:
                    return "Text";
                case TViewableObjectID.eViewableObject_Fill:
                    return "Fill";
                case TViewableObjectID.eViewableObject_Component:
                    return "Component";
                case TViewableObjectID.eViewableObject_Poly:
                    return "PolygonPour";
                case TViewableObjectID.eViewableObject_Region:
                    return "Region";
                case TViewableObjectID.eViewableObject_ComponentBody:
                    return "3DBody";
                case TViewableObjectID.eViewableObject_FromTo:
                    return "FromTo";
                case TViewableObjectID.eViewableObject_DifferentialPair:
                    return "DifferentialPair";
                case TViewableObjectID.eViewableObject_Board:
                    return "Board";
                case TViewableObjectID.eViewableObject_BoardOutline:
                    return "BoardShape";
                case TViewableObjectID.eViewableObject_DrillTable:
                    return "DrillTable";
                case TViewableObjectID.eViewableObject_LayerStackTable:
                    return "LayerStackTable";
                // "Net" and, further down, "XSignal" share the spelling of the prefixes in
                // GetReadOnlyProperties.
                case TViewableObjectID.eViewableObject_Net:
                    return "Net";
                case TViewableObjectID.eViewableObject_Class:
                    return "ObjectClass";
                case TViewableObjectID.eViewableObject_AccordionObject:
                    return "Accordion";
                case TViewableObjectID.eViewableObject_Rectangle:
                    return "Rectangle";
                case TViewableObjectID.eViewableObject_EmbeddedBoard:
                    return "EmbeddedBoard";
                case TViewableObjectID.eViewableObject_DesignView:
                    return "DesignView";
                case TViewableObjectID.eViewableObject_OLEObject:
                    return "OLEMetadata";
                case TViewableObjectID.eViewableObject_ViaStitching:
                    return "ViaStitching";
                case TViewableObjectID.eViewableObject_ViaShielding:
                    return "ViaShielding";
                case TViewableObjectID.eViewableObject_Rule_AcuteAngle:
                    return "RuleAcuteAngle";
                case TViewableObjectID.eViewableObject_Rule_Clearance:
                    return "RuleClearance";
                case TViewableObjectID.eViewableObject_Rule_ParallelSegment:
                    return "RuleParallelSegment";
                case TViewableObjectID.eViewableObject_Rule_MaxMinWidth:
                    return "RuleMaxMinWidth";
                case TViewableObjectID.eViewableObject_Rule_MaxMinLength:
                    return "RuleMaxMinLength";
                case TViewableObjectID.eViewableObject_Rule_MatchedLengths:
                    return "RuleMatchedLengths";
                case TViewableObjectID.eViewableObject_Rule_DaisyChainStubLength:
                    return "RuleDaisyChainStubLength";
                case TViewableObjectID.eViewableObject_Rule_PowerPlaneConnectStyle:
                    return "RulePowerPlaneConnectStyle";
                case TViewableObjectID.eViewableObject_Rule_RoutingTopology:
                    return "RuleRoutingTopology";
                case TViewableObjectID.eViewableObject_Rule_RoutingPriority:
                    return "RuleRoutingPriority";
                case TViewableObjectID.eViewableObject_Rule_RoutingLayers:
                    return "RuleRoutingLayers";
                case TViewableObjectID.eViewableObject_Rule_RoutingCornerStyle:
                    return "RuleRoutingCornerStyle";
                case TViewableObjectID.eViewableObject_Rule_RoutingViaStyle:
                    return "RuleRoutingViaStyle";
                case TViewableObjectID.eViewableObject_Rule_PowerPlaneClearance:
                    return "RulePowerPlaneClearance";
                case TViewableObjectID.eViewableObject_Rule_SolderMaskExpansion:
                    return "RuleSolderMaskExpansion";
                case TViewableObjectID.eViewableObject_Rule_PasteMaskExpansion:
                    return "RulePasteMaskExpansion";
                case TViewableObjectID.eViewableObject_Rule_ShortCircuit:
                    return "RuleShortCircuit";
                case TViewableObjectID.eViewableObject_Rule_BrokenNets:
                    return "RuleBrokenNets";
                case TViewableObjectID.eViewableObject_Rule_ViasUnderSMD:
                    return "RuleViasUnderSMD";
                case TViewableObjectID.eViewableObject_Rule_MaximumViaCount:
                    return "RuleMaximumViaCount";
                case TViewableObjectID.eViewableObject_Rule_MinimumAnnularRing:
                    return "RuleMinimumAnnularRing";
                case TViewableObjectID.eViewableObject_Rule_PolygonConnectStyle:
                    return "RulePolygonConnectStyle";
                case TViewableObjectID.eViewableObject_Rule_ConfinementConstraint:
                    return "RuleConfinementConstraint";
                case TViewableObjectID.eViewableObject_Rule_SMDToCorner:
                    return "RuleSMDToCorner";
                case TViewableObjectID.eViewableObject_Rule_ComponentClearance:
                    return "RuleComponentClearance";
                case TViewableObjectID.eViewableObject_Rule_ComponentRotations:
                    return "RuleComponentRotations";
                case TViewableObjectID.eViewableObject_Rule_PermittedLayers:
                    return "RulePermittedLayers";
                case TViewableObjectID.eViewableObject_Rule_NetsToIgnore:
                    return "RuleNetsToIgnore";
                case TViewableObjectID.eViewableObject_Rule_SignalStimulus:
                    return "RuleSignalStimulus";
                case TViewableObjectID.eViewableObject_Rule_Overshoot_FallingEdge:
                    return "RuleOvershootFallingEdge";
                case TViewableObjectID.eViewableObject_Rule_Overshoot_RisingEdge:
                    return "RuleOvershootRisingEdge";
                case TViewableObjectID.eViewableObject_Rule_Undershoot_FallingEdge:
                    return "RuleUndershootFallingEdge";
                case TViewableObjectID.eViewableObject_Rule_Undershoot_RisingEdge:
                    return "RuleUndershootRisingEdge";
                case TViewableObjectID.eViewableObject_Rule_MaxMinImpedance:
                    return "RuleMaxMinImpedance";
                case TViewableObjectID.eViewableObject_Rule_SignalTopValue:
                    return "RuleSignalTopValue";
                case TViewableObjectID.eViewableObject_Rule_SignalBaseValue:
                    return "RuleSignalBaseValue";
                case TViewableObjectID.eViewableObject_Rule_FlightTime_RisingEdge:
                    return "RuleFlightTimeRisingEdge";
                case TViewableObjectID.eViewableObject_Rule_FlightTime_FallingEdge:
                    return "RuleFlightTimeFallingEdge";
                case TViewableObjectID.eViewableObject_Rule_LayerStack:
                    return "RuleLayerStack";
                case TViewableObjectID.eViewableObject_Rule_MaxSlope_RisingEdge:
                    return "RuleMaxSlopeRisingEdge";
                case TViewableObjectID.eViewableObject_Rule_MaxSlope_FallingEdge:
                    return "RuleMaxSlopeFallingEdge";
                case TViewableObjectID.eViewableObject_Rule_SupplyNets:
                    return "RuleSupplyNets";
                case TViewableObjectID.eViewableObject_Rule_MaxMinHoleSize:
                    return "RuleMaxMinHoleSize";
                case TViewableObjectID.eViewableObject_Rule_TestPointStyle:
                    return "RuleTestPointStyle";
                case TViewableObjectID.eViewableObject_Rule_TestPointUsage:
                    return "RuleTestPointUsage";
                case TViewableObjectID.eViewableObject_Rule_UnconnectedPin:
                    return "RuleUnconnectedPin";
                case TViewableObjectID.eViewableObject_Rule_SMDToPlane:
                    return "RuleSMDToPlane";
                case TViewableObjectID.eViewableObject_Rule_SMDNeckDown:
                    return "RuleSMDNeckDown";
                case TViewableObjectID.eViewableObject_Rule_LayerPair:
                    return "RuleLayerPair";
                case TViewableObjectID.eViewableObject_Rule_FanoutControl:
                    return "RuleFanoutControl";
                case TViewableObjectID.eViewableObject_Rule_MaxMinHeight:
                    return "RuleMaxMinHeight";
                case TViewableObjectID.eViewableObject_Rule_DifferentialPairs:
                    return "RuleDifferentialPairsRouting";
                case TViewableObjectID.eViewableObject_Rule_HoleToHoleClearance:
                    return "RuleHoleToHoleClearance";
                case TViewableObjectID.eViewableObject_Rule_MinimumSolderMaskSliver:
                    return "RuleMinimumSolderMaskSliver";
                case TViewableObjectID.eViewableObject_Rule_SilkToSolderMaskClearance:
                    return "RuleSilkToSolderMaskClearance";
                case TViewableObjectID.eViewableObject_Rule_SilkToSilkClearance:
                    return "RuleSilkToSilkClearance";
                case TViewableObjectID.eViewableObject_Rule_NetAntennae:
                    return "RuleNetAntennae";
                case TViewableObjectID.eViewableObject_Rule_AssyTestPointStyle:
                    return "RuleAssyTestPointStyle";
                case TViewableObjectID.eViewableObject_Rule_AssyTestPointUsage:
                    return "RuleAssyTestPointUsage";
                case TViewableObjectID.eViewableObject_Rule_SilkToBoardRegion:
                    return "RuleSilkToBoardRegion";
                case TViewableObjectID.eViewableObject_Rule_ReturnPath:
                    return "RuleReturnPath";
                case TViewableObjectID.eViewableObject_Rule_SMDPADEntry:
                    return "RuleSMDPADEntry";
                case TViewableObjectID.eViewableObject_Rule_UnpouredPolygon:
                    return "RuleModifiedPolygon";
                case TViewableObjectID.eViewableObject_Rule_BoardOutlineClearance:
                    return "RuleBoardOutlineClearance";
                case TViewableObjectID.eViewableObject_Rule_BackDrilling:
                    return "RuleBackDrilling";
                case TViewableObjectID.eViewableObject_Rule_Creepage:
                    return "RuleCreepage";
                case TViewableObjectID.eViewableObject_AngularDimension:
                    return "AngularDimension";
                case TViewableObjectID.eViewableObject_BaselineDimension:
                    return "BaselineDimension";
                case TViewableObjectID.eViewableObject_RadialDimension:
                    return "RadialDimension";
                case TViewableObjectID.eViewableObject_OrdinateDimension:
                    return "OrdinateDimension";
                case TViewableObjectID.eViewableObject_LinearDimension:
                    return "LinearDimension";
                case TViewableObjectID.eViewableObject_LeaderDimension:
                    return "LeaderDimension";
                case TViewableObjectID.eViewableObject_StandardDimension:
                    return "StandardDimension";
                case TViewableObjectID.eViewableObject_CenterDimension:
                    return "CenterDimension";
                case TViewableObjectID.eViewableObject_LinearDiameterDimension:
                    return "LinearDiameterDimension";
                case TViewableObjectID.eViewableObject_RadialDiameterDimension:
                    return "RadialDiameterDimension";
                case TViewableObjectID.eViewableObject_XSignal:
                    return "XSignal";
                case TViewableObjectID.eViewableObject_Rule_RoutingNeckDown:
                    return "RuleRoutingNeckDown";
                case TViewableObjectID.eViewableObject_Rule_ZAxisClearance:
                    return "RuleZAxisClearance";
                case TViewableObjectID.eViewableObject_Wirebond:
                    return "Wirebond";
                // Returns null for unlisted ids instead of the enum member's name.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns true for the custom clearance id and the three Xdp ids, and false for every
        /// other value.
        /// </summary>
        public static bool SkipClearanceId(this TObjectClearanceId clearanceId)
        {
            switch (clearanceId)
            {
                case TObjectClearanceId.eObjectClearance_Custom:
                case TObjectClearanceId.eObjectClearance_Xdp_Uniconnect:
                case TObjectClearanceId.eObjectClearance_Xdp_Routingpair:
                case TObjectClearanceId.eObjectClearance_Xdp_RoutingFanout:
                    return true;
                default:
                    return false;
            }
        }
        #endregion

        #region UI

        /// <summary>
        /// Splits at the first dot: "Net.Delay" gives "Net" and "Delay", and "A.B.C" gives "A" and
        /// "B.C". No dot returns false with both outputs null. A leading or trailing dot also
        /// returns false but leaves the outputs set, e.g. "Net." leaves objectName "Net" and an
        /// empty propName.
        /// </summary>
        private static bool GetObjectAndPropName(string fullName, out string objectName, out string propName)
        {
            objectName = null;
            propName = null;
            int posOfDot = fullName.IndexOf('.');
            if (posOfDot < 0)
                return false;
            objectName = fullName.Substring(0, posOfDot);
            // Length minus posOfDot minus one is the count of characters after the dot, so the
            // substring runs to the end.
            propName = fullName.Substring(posOfDot + 1, fullName.Length - posOfDot - 1);
            return !string.IsNullOrEmpty(objectName) && !string.IsNullOrEmpty(propName);
        }

        /// <summary>
        /// Calls assignProc only on a successful parse; a failure returns false and leaves the
        /// target untouched. bool.TryParse accepts "true" and "false" in any letter case, ignoring
        /// surrounding white space.
        /// </summary>
        public static bool ParseBoolString(string boolStr, Action<bool> assignProc)
        {
            if (!bool.TryParse(boolStr, out bool value))
                return false;
            assignProc(value);
            return true;
        }

        /// <summary>
        /// Follows the same pattern for enums. Enum.TryParse is case-sensitive here and accepts
        /// numeric text, so a number outside the defined members can still be assigned.
        /// </summary>
        public static bool ParseEnumString<T>(string enumStr, Action<T> assignProc) where T : struct
        {
            if (!Enum.TryParse<T>(enumStr, out T value))
                return false;
            assignProc(value);
            return true;
        }

        /// <summary>
        /// Joins with ", ", the separator that ParseObjectsString splits and trims, so names
        /// without commas round-trip.
        /// </summary>
        public static string GetObjectsString(HashSet<string> objects)
        {
            return string.Join(", ", objects);
        }

        /// <summary>
        /// Replaces the set's contents. Null or empty text clears it and returns true; otherwise
        /// each comma-separated, trimmed name is added. Being a HashSet, it holds each name once,
        /// so "Net, Pad, Net" leaves Net and Pad.
        /// </summary>
        public static bool ParseObjectsString(HashSet<string> objects, string value)
        {
            objects.Clear();
            if (string.IsNullOrEmpty(value))
                return true;
            objects.AddRange(value.Split(',').Select(s => s.Trim()));
            return objects.Count > 0;
        }

        /// <summary>
        /// Flattens the object-to-properties map into the "Object.Property" form that IsPropInList
        /// checks. For example, Net with Delay and MinWidth gives "Net.Delay" and "Net.MinWidth".
        /// An object with an empty set contributes nothing.
        /// </summary>
        public static HashSet<string> GetPropertiesList(this Dictionary<string, HashSet<string>> properties)
        {
            var result = new HashSet<string>();
            foreach (var pair in properties)
                foreach (var propName in pair.Value)
                    result.Add(pair.Key + "." + propName);
            return result;
        }

        /// <summary>
        /// Joins with ", " so ParsePropertiesString can read the text back.
        /// </summary>
        public static string GetPropertiesString(Dictionary<string, HashSet<string>> properties)
        {
            return string.Join(", ", GetPropertiesList(properties));
        }

        /// <summary>
        /// Rebuilds the map from text: it is cleared first, and null or empty text returns true
        /// with an empty map. Each trimmed comma-separated entry is split at its first dot and
        /// grouped under its object name; invalid entries are skipped silently. So "Net.Delay,
        /// Net.MinWidth, Bad" gives Net with Delay and MinWidth and returns true, while "Bad" alone
        /// returns false.
        /// </summary>
        public static bool ParsePropertiesString(Dictionary<string, HashSet<string>> properties, string value)
        {
            // Creates an object's set on first use, so all properties of one object share a single
            // set.
            bool Add(string fullName)
            {
                if (!GetObjectAndPropName(fullName, out var objectName, out var propName))
                    return false;
                if (!properties.TryGetValue(objectName, out var propList))
                {
                    propList = new HashSet<string>();
                    properties.Add(objectName, propList);
                }
                propList.Add(propName);
                return true;
            }

            properties.Clear();
            if (string.IsNullOrEmpty(value))
                return true;
            foreach (var fullName in value.Split(',').Select(s => s.Trim()).ToArray())
            {
                // Ignores Add's result, so the return value below only says whether at least one
                // entry was valid.
                Add(fullName);
            }

            return properties.Count > 0;
        }
        #endregion
    }
}
