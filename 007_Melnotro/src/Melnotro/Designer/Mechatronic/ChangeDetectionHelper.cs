using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Design;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Melnotro.Designer.Mechatronic
{
    public static class ChangeDetectionHelper
    {
        public const int EpsilonInt = 10; // 10 nm
        public const double EpsilonAngle = 0.01; // 0.01 degree 

        #region Compare shape private methods 
        internal static IEnumerable<DesignChangeItem> DetectBendingLineChanges(BendingLine newBendingLine, BendingLine oldBendingLine)
        {
            var changes = new List<DesignChangeItem>();
            // Radius uses the 10 nm integer tolerance and Angle the 0.01 degree tolerance; any one
            // difference yields a single "Bend properties" change.
            if (!AreBendingLinesEqual(newBendingLine, oldBendingLine)
                || newBendingLine.FoldIndex != oldBendingLine.FoldIndex
                || Math.Abs(newBendingLine.Radius - oldBendingLine.Radius) > EpsilonInt
                || Math.Abs(newBendingLine.Angle - oldBendingLine.Angle) > EpsilonAngle
                || HasAffectedRegionsChange(newBendingLine, oldBendingLine))
            {
                var change = new DesignChangeItem() { ObjectType = DataChangeObjectType.WallBendingLine,  OldObject = oldBendingLine, NewObject = newBendingLine, ChangeType = DataChangeType.PropertiesChanged, BoardOutlineChangeDetails = "Bend properties" };
                changes.Add(change);
            }
            return changes;
        }

        internal static bool HasAffectedRegionsChange(BendingLine newBendingLine, BendingLine oldBendingLine)
        {
            // If either side has no region list, regions are not counted as a change, even when
            // the other side has regions.
            if (newBendingLine.AffectedRegions == null
                || oldBendingLine.AffectedRegions == null)
            {
                return false;
            }

            // Count and membership are compared without regard to order, so lists with the same
            // ids in another order give no change, while a duplicated id can hide a different one
            // only when the counts still match.
            if (newBendingLine.AffectedRegions.Count() != oldBendingLine.AffectedRegions.Count())
            {
                return true;
            }

            foreach (var regionUniqueObjId in newBendingLine.AffectedRegions)
            {
                if (!oldBendingLine.AffectedRegions.Contains(regionUniqueObjId))
                {
                    return true;
                }
            }

            return false;
        }

        internal static IEnumerable<DesignChangeItem> DetectCollectionChanges<T>(IReadOnlyList<T> newItems, IReadOnlyList<T> oldItems,
            Func<T, T, bool> itemEqualityComparer, Func<T, T,
            IEnumerable<DesignChangeItem>> detectItemChanges,
            Func<T, DesignChangeItem> addChangeCreator,
            Func<T, DesignChangeItem> removeChangeCreator)
        where T : class
        {
            var changes = new List<DesignChangeItem>();
            var newToOldMap = new Dictionary<T, T>();
            foreach (var oldItem in oldItems)
            {
                // Greedy one-to-one pairing: each old item takes the first new item that the
                // comparer accepts and that is not already paired, so with duplicates the earliest
                // unpaired match in newItems wins and no new item is paired twice.
                var newItem = newItems.Where(x => !newToOldMap.ContainsKey(x) && itemEqualityComparer(x, oldItem)).FirstOrDefault();
                if (newItem != null)
                {
                    newToOldMap.Add(newItem, oldItem);
                }
            }

            // Add and remove changes 
            foreach (var newItem in newItems.Where(x => !newToOldMap.ContainsKey(x)))
            {
                changes.Add(addChangeCreator(newItem));
            }
            // ContainsValue scans the map, so this pass is quadratic in the item count; an old
            // item that nothing paired with is reported as removed.
            foreach (var oldItem in oldItems.Where(x => !newToOldMap.ContainsValue(x)))
            {
                changes.Add(removeChangeCreator(oldItem));
            }

            // Edit changes
            foreach (var map in newToOldMap)
            {
                changes.AddRange(detectItemChanges(map.Key, map.Value));
            }

            return changes;
        }

        public static bool AreBendingLinesEqual(BendingLine line1, BendingLine line2)
        {
            // use line equal first
            if (ShapeComparisonUtility.Equal(line1, line2, 2 * Constants.NanometersInMicrometer))
            {
                return true;
            }

            var startPointFromLine2 = line2.StartPoint;
            var endPointFromLine2 = line2.EndPoint;

            var startPoint = line1.StartPoint;
            var endPoint = line1.EndPoint;

            // same direction or opsite direction is ok, because bend re-create consider the whole split is a bend change
            // the new bendline split by mechatronic split is not equal to the old one
            if (GeometryUtilities.IsPointOnLine2d(startPointFromLine2, line1, 2 * Constants.NanometersInMicrometer) && GeometryUtilities.IsPointOnLine2d(endPointFromLine2, line1, 2 * Constants.NanometersInMicrometer))
            {
                // After both endpoints of line2 lie within 2 micrometres of line1, each endpoint
                // must also sit within 10 micrometres of either end of line1, so a reversed line
                // still counts as equal but a shorter segment on the same line does not.
                var tolerance = 10 * Constants.NanometersInMicrometer;
                if (startPointFromLine2.IsCloseTo(startPoint, tolerance) || startPointFromLine2.IsCloseTo(endPoint, tolerance))
                {
                    if (endPointFromLine2.IsCloseTo(startPoint, tolerance) || endPointFromLine2.IsCloseTo(endPoint, tolerance))
                    {
                        return true;
                    }
                }
            }
     
            return false;
        }

        public static void AddRecreateBendingLineChanges(IDesignData newDesign, IDesignData oldDesign, List<DesignChangeItem> changesToApply)
        {
            // mechantronic split the affected bend line to two parts. and don't split xy arcs
            // if move a arc that affect boardoutline, move line will also changed(the line that from fold to arc start so that fold sketch begin point can also be apply)
            // if move a line that affect boardoutline, the bendline from arc to line will changed, so should detect bendline changes even outlinch changed
            // the rule of bend rebuild: all or nothing, So only need to detect changed(include split, such as move the start line of board outline,  affect the create bendline layer 2begain point)
            // but for xy arcs, if only change line, the boardoutline should also detected as changed
            var holeEditChanges = changesToApply.Where(c => c.ChangeType == DataChangeType.Edited).ToList();
            // Bend lines are re-detected only when the board outline was deleted, moved, reshaped
            // or added; other outline change types leave changesToApply untouched.
            if (changesToApply.Where(x => x.ObjectType == Contracts.DataChangeObjectType.BoardOutline &&
                (x.ChangeType == DataChangeType.Deleted || x.ChangeType == DataChangeType.Moved ||
                x.ChangeType == DataChangeType.Reshaped || x.ChangeType == DataChangeType.Added)).Any())
            {
                // The first Edited change of any object type is taken as the outline change whose
                // details get extended; it is not filtered by ObjectType.
                var boardOutLineChange = holeEditChanges.FirstOrDefault();

                var changesToApply_bend = AddRecreateBendingLineChanges(newDesign, oldDesign, holeEditChanges.Where(c => c.ObjectType == DataChangeObjectType.WallBendingLine), boardOutLineChange);
                if (changesToApply_bend != null)
                {
                    changesToApply.AddRange(changesToApply_bend);
                }
            }
        }

        public static bool AreHolesShapeEqual(BoardHole hole1, BoardHole hole2)
        {
            // plate setting
            if (hole1.IsPlated != hole2.IsPlated)
            {
                return false;
            }

            if (hole1.HoleType != hole2.HoleType)
            {
                return false;
            }

            switch (hole1.HoleType)
            {
                case HoleType.Circular:
                    if (!MathUtilities.AreClose(hole1.Diameter, hole2.Diameter, EpsilonInt))
                    {
                        return false;
                    }
                    break;

                case HoleType.Square:
                case HoleType.Slot:
                    {
                        // should consider the same shap, 90 degree rotation
                        if (!(MathUtilities.AreClose(hole1.Size.X, hole2.Size.X, EpsilonInt) && MathUtilities.AreClose(hole1.Size.Y, hole2.Size.Y, EpsilonInt)) &&
                            !(MathUtilities.AreClose(hole1.Size.X, hole2.Size.Y, EpsilonInt) && MathUtilities.AreClose(hole1.Size.Y, hole2.Size.X, EpsilonInt) && MathUtilities.AreCloseAngle(hole1.Rotation - 90, hole2.Rotation, EpsilonAngle, 180)))
                        {
                            return false;
                        }
                    }
                    break;

                // Hole types other than round, square and slot never compare equal.
                default:
                    return false;
            }

            return true;
        }

        public static bool AreHolesPlacementEqual(BoardHole hole1, BoardHole hole2)
        {
            // Centres must agree within 10 nm on each axis; round holes need nothing more.
            if (!(MathUtilities.AreClose(hole1.Location.X, hole2.Location.X, EpsilonInt) && MathUtilities.AreClose(hole1.Location.Y, hole2.Location.Y, EpsilonInt)))
            {
                return false;
            }

            switch (hole1.HoleType)
            {
                case HoleType.Circular:
                    break;
                case HoleType.Square:
                case HoleType.Slot:
                {
                    // sameSize looks only at hole1; when its sides are equal, rotations are
                    // compared modulo 90, so 0 and 90 degrees match.
                    var sameSize = MathUtilities.AreClose(hole1.Size.X, hole1.Size.Y, EpsilonInt);

                    if (!MathUtilities.AreCloseAngle(hole1.Rotation, hole2.Rotation, EpsilonAngle, sameSize ? 90 : 180))
                    {
                        // Some bigger holes having H-shape, has considered when create ME holes.
                        if (MathUtilities.AreClose(hole1.Size.X, hole2.Size.Y, EpsilonInt) && MathUtilities.AreClose(hole1.Size.Y, hole2.Size.X, EpsilonInt) && MathUtilities.AreCloseAngle(hole1.Rotation - 90, hole2.Rotation, EpsilonAngle, 180))
                        {
                            break;
                        }
                        return false;
                    }
                    break;
                }
                default:
                    return false;
            }

            return true;
        }

        internal static List<DesignChangeItem> AddRecreateBendingLineChanges(IDesignData newDesign, IDesignData oldDesign, IEnumerable<DesignChangeItem> bendinLineExistingChanges, DesignChangeItem boardOutLineChange)
        {
            // A null bend-line collection is treated as empty, so every line on the other side
            // becomes added or removed.
            var newItems = newDesign.BoardBendingLines?.ToList() ?? new List<BendingLine>();
            var oldItems = oldDesign.BoardBendingLines?.ToList() ?? new List<BendingLine>();

            var changesToApply = AddRecreateBendingLineChanges(newItems, oldItems, bendinLineExistingChanges).ToList();
            if (changesToApply.Any())
            {
                // Distinct runs before the empty filter, so null and empty details are both
                // dropped and each detail text appears once.
                var outlineDetails = changesToApply.Select(x => x.BoardOutlineChangeDetails).Distinct().Where(x => !string.IsNullOrEmpty(x)).ToList();
                if (boardOutLineChange == null)
                {
                    // With no edited change to extend, a new Edited item carries the joined
                    // details, for example "Bend added, Bend removed".
                    changesToApply.Add(new DesignChangeItem { ChangeType = DataChangeType.Edited, BoardOutlineChangeDetails = string.Join(", ", outlineDetails) });
                }
                else
                {
                    // The bend details are appended with no separator, so existing details
                    // "Outline" plus "Bend added" give "OutlineBend added".
                    boardOutLineChange.BoardOutlineChangeDetails = boardOutLineChange.BoardOutlineChangeDetails + string.Join(", ", outlineDetails);
                }
            }
            return changesToApply;
        }

        internal static IEnumerable<DesignChangeItem> AddRecreateBendingLineChanges(IReadOnlyList<BendingLine> newBendingLines,
            IReadOnlyList<BendingLine> oldBendingLines, IEnumerable<DesignChangeItem> bendinLineExistingChanges)
        {
            // A new and an old line pair up when their geometry is equal or when an existing Edited
            // change holds exactly these two objects (reference equality); lines without a pair
            // fall through to "Bend added" and "Bend removed".
            return DetectCollectionChanges(newBendingLines, oldBendingLines,
                (newItem, oldItem) => AreBendingLinesEqual(newItem, oldItem) || bendinLineExistingChanges.Any(c => c.OldObject == oldItem && c.NewObject == newItem && c.ChangeType == DataChangeType.Edited),
                DetectBendingLineChanges,
                newItem => new DesignChangeItem { ObjectType = DataChangeObjectType.WallBendingLine, NewObject = newItem, ChangeType = DataChangeType.Added, BoardOutlineChangeDetails = "Bend added" },
                oldItem => new DesignChangeItem { ObjectType = DataChangeObjectType.WallBendingLine, OldObject = oldItem, ChangeType = DataChangeType.Deleted, BoardOutlineChangeDetails = "Bend removed" });
        }

        #endregion

        /// <summary>
        /// Replaces every run of characters other than ASCII letters and digits with an underscore,
        /// so the name can be used in Creo.
        /// </summary>
        public static string CorrectNameForCreo(string sourceName)
        {
            // A run of several invalid characters becomes one underscore, for example "Part 1-A"
            // becomes "Part_1_A".
            return Regex.Replace(sourceName, @"[^0-9a-zA-Z]+", "_");
        }
    }
}
