/*
 * Compares an old and a new board design and turns differences in board areas, cutouts and
 * component-type properties into DesignChangeItem records. In the area and cutout checks, objects
 * are paired by designator: an entry found only in the old design becomes a Delete, an entry found
 * only in the new design becomes an Added, and matched pairs are checked for shape, placement or
 * property differences. The host product reported by hostingEnvironmentService changes which
 * objects are compared and how. The shared designShapeService, boardGeometryService and
 * errorHandlingService fields do the shape comparison, placement comparison and logging. The
 * component-type check is a lazy iterator, so its work runs only when the caller enumerates the
 * result.
 */
using Melnotro.Designer.Mechatronic.Contracts.Settings.Caching;
using Melnotro.Designer.Mechatronic.Contracts.MelnotroApplicationEnvironment;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Logging;
using System;
using Melnotro.Designer.Mechatronic.Contracts.Serialization;
using Melnotro.Designer.Mechatronic.Contracts.Utilities;

namespace Melnotro.Designer.Mechatronic
{
    partial class DesignChangeDetectionService : IDesignChangeDetectionService
    {
        /// <summary>
        /// Builds the list in three passes: on Creo, Modify and comment checks; then a pass over
        /// old areas that yields PropertyChange or Delete; then a pass over unmatched new areas
        /// that yields Added. Virtual areas in the new design are never reported.
        /// </summary>
        private IEnumerable<DesignChangeItem> DetectBoardAreaChanges(IDesignData newDesign, IDesignData oldDesign)
        {
            var result = new List<DesignChangeItem>();
            // If either design is multi-region, area changes are not reported at all, and the
            // caller receives an empty list.
            if (MultiRegionUtilities.IsMultiRegion(newDesign) || MultiRegionUtilities.IsMultiRegion(oldDesign))
            {
                return result;
            }

            // Stays empty on every host other than Creo, so the designator filters in the later
            // passes exclude nothing there.
            List<BoardArea> newChangedAreas = new List<BoardArea>();
            if (hostingEnvironmentService.HostProduct == HostProduct.Creo)
            {
                // On Creo every non-virtual new area lands here, so the later passes skip every
                // designator that still exists. Only deletions of old areas with no such
                // designator come out of them, and the Added pass emits nothing.
                newChangedAreas = newDesign.BoardAreas.Where(area => !(area is VirtualBoardArea)).ToList();
                foreach (BoardArea newChangedBoardArea in newChangedAreas)
                {
                    // The pairing is by designator only. The first old area with the same
                    // designator is taken.
                    BoardArea oldBoardArea = oldDesign.BoardAreas.FirstOrDefault(a => a.Designator == newChangedBoardArea.Designator);
                    // A shape difference gives a Modify that locked areas may not accept. A
                    // comment difference below is checked independently, so one area can yield
                    // both items.
                    if (!ShapeComparisonUtility.Equal(oldBoardArea.Shape, newChangedBoardArea.Shape, designShapeService))
                    {
                        DesignChangeItem boardAreaChangeItem = new DesignChangeItem()
                        {
                            ObjectDesignator = oldBoardArea.Designator,
                            ObjectType = DataChangeObjectType.BoardArea,
                            BoardObject = oldBoardArea,
                            NewObject = newChangedBoardArea,
                            ChangeType = DataChangeType.Modify,
                            UniqueID = oldBoardArea.UniqueID,
                            AcceptForbidden = oldBoardArea.IsLocked,
                            WarningMessage = oldBoardArea.IsLocked ? Melnotro.Designer.Mechatronic.Properties.LocalizedStrings.CantApplyDueToLocked : string.Empty
                        };
                        result.Add(boardAreaChangeItem);
                    }

                    if (newChangedBoardArea.Comment != oldBoardArea.Comment)
                    {
                        DesignChangeItem boardAreaChangeItem = new DesignChangeItem()
                        {
                            ObjectDesignator = oldBoardArea.Designator,
                            ObjectType = DataChangeObjectType.BoardArea,
                            BoardObject = oldBoardArea,
                            NewObject = newChangedBoardArea,
                            ChangeType = DataChangeType.PropertyChange,
                            UniqueID = oldBoardArea.UniqueID,
                        };
                        result.Add(boardAreaChangeItem);
                    }
                }
            }
            // Collects the new areas already paired with an old area, so that the Added pass
            // reports only the new areas left over.
            var recognizedNewKeepouts = new HashSet<BoardArea>();
            // Each old area either ends up paired with a same-kind new area, which is checked for
            // property changes, or is reported as deleted.
            foreach (BoardArea boardArea in oldDesign.BoardAreas)
            {
                // Can't detect keepin deletion due to current arch
                if (newChangedAreas.Any(a => a.Designator == boardArea.Designator))
                    continue;

                // Virtual areas in the new design never count as a match, so an old area whose
                // only namesake is virtual is reported as deleted.
                BoardArea relatedBoardAreaInNewDesign = newDesign.BoardAreas.FirstOrDefault(area => area.Designator == boardArea.Designator
                                                    && !(area is VirtualBoardArea));

                // A pair counts as the same object only if the restriction flag and the placement
                // both agree. For example, if old "A1" is a restriction and new "A1" is not, the
                // old one gets a Delete here and the new one an Added in the last pass, instead of
                // a property change.
                if (relatedBoardAreaInNewDesign != null &&
                    (relatedBoardAreaInNewDesign.IsRestriction == boardArea.IsRestriction && relatedBoardAreaInNewDesign.Placement == boardArea.Placement))
                {   //Restrictions: Area's property changed(more detailed information could be get from ECAD connector dialog) > property_change
                    //              Diff. areas or restrictions, one of which new (restriction or area) > full replace/add
                    //Regions:      By default all restriction types checked  - Changed area's label as comment if it isn't Zone and multiregion are off. Note: placement change triggers full replace for regions
                    if (relatedBoardAreaInNewDesign.RestrictsCopper != boardArea.RestrictsCopper ||
                        relatedBoardAreaInNewDesign.RestrictsSMDPad != boardArea.RestrictsSMDPad ||
                        relatedBoardAreaInNewDesign.RestrictsTHPad != boardArea.RestrictsTHPad ||
                        relatedBoardAreaInNewDesign.RestrictsTrack != boardArea.RestrictsTrack ||
                        relatedBoardAreaInNewDesign.RestrictsVia != boardArea.RestrictsVia ||
                        (!boardArea.IsRestriction && relatedBoardAreaInNewDesign.Comment != boardArea.Comment))
                    {
                        DesignChangeItem changeItem = new DesignChangeItem()
                        {
                            ObjectDesignator = boardArea.Designator,
                            ObjectType = DataChangeObjectType.BoardArea,
                            BoardObject = boardArea,
                            NewObject = relatedBoardAreaInNewDesign,
                            ChangeType = DataChangeType.PropertyChange,
                            UniqueID = boardArea.UniqueID
                        };
                        result.Add(changeItem);
                    }
                    // Recorded even when nothing differs, so an unchanged area is not reported as
                    // added.
                    recognizedNewKeepouts.Add(relatedBoardAreaInNewDesign);
                }
                else
                {
                    //removal of any region or any restriction
                    DesignChangeItem changeItem = new DesignChangeItem()
                    {
                        ObjectDesignator = boardArea.Designator,
                        ObjectType = DataChangeObjectType.BoardArea,
                        BoardObject = boardArea,
                        ChangeType = DataChangeType.Delete,
                        UniqueID = boardArea.UniqueID,
                        AcceptForbidden = boardArea.IsLocked,
                        WarningMessage = boardArea.IsLocked ? Melnotro.Designer.Mechatronic.Properties.LocalizedStrings.CantApplyDueToLocked : string.Empty
                    };
                    // Delete items carry the lock state of the old area: a locked area may not be
                    // accepted and shows the localized locked warning.
                    result.Add(changeItem);
                }
            }

            //Add changes: areas, restrictions 
            foreach (var boardarea in newDesign.BoardAreas.Where(area => !recognizedNewKeepouts.Contains(area) && !(area is VirtualBoardArea)))
            {
                // Areas already handled by the Creo pass are skipped here; on Creo this skips
                // every area the filter lets through.
                if (newChangedAreas.Any(a => a.Designator == boardarea.Designator))
                    continue;

                DesignChangeItem changeItem;
                // On CreoManufacturing7, non-restriction areas are still listed as Added but
                // marked not acceptable with a tooltip. Restrictions are added normally.
                if(!boardarea.IsRestriction && hostingEnvironmentService.HostProduct == HostProduct.CreoManufacturing7)
                {
                    //Creo Manufacturing 7 is unsupported
                    changeItem = new DesignChangeItem()
                    {
                        ObjectDesignator = boardarea.Designator,
                        ObjectType = DataChangeObjectType.BoardArea,
                        BoardObject = boardarea,
                        NewObject = boardarea,
                        ChangeType = DataChangeType.Added,
                        AcceptForbidden = true,
                        WarningMessage = Properties.LocalizedStrings.ToolTipRoomsAreNotSupportedInCM
                    };
                }
                else
                {
                    changeItem = new DesignChangeItem()
                    {
                        ObjectDesignator = boardarea.Designator,
                        ObjectType = DataChangeObjectType.BoardArea,
                        BoardObject = boardarea,
                        NewObject = boardarea,
                        ChangeType = DataChangeType.Added
                    };
                }

                result.Add(changeItem);
            }

            return result;
        }

        /// <summary>
        /// Reports Delete, Move, Modify and Added items for cutouts. newCutouts starts as the set
        /// of candidates for Added and loses each entry that gets matched to an old cutout, so only
        /// unmatched new cutouts are reported as added.
        /// </summary>
        private IEnumerable<DesignChangeItem> DetectCutoutsChanges(IDesignData newDesign, IDesignData oldDesign)
        {
            var result = new List<DesignChangeItem>();

            HashSet<BoardCutout> newCutouts = new HashSet<BoardCutout>();
            // On Creo, cutouts tied to a component are left out of the Added candidates, so they
            // are never reported as added there.
            if (hostingEnvironmentService.HostProduct == HostProduct.Creo)
            {
                newCutouts = new HashSet<BoardCutout>(newDesign.Cutouts.Where(c => string.IsNullOrEmpty(c.AssociatedComponentDesignator)));
            }
            else
            {
                newCutouts = new HashSet<BoardCutout>(newDesign.Cutouts);
            }

            //check new cutout contours
            var invalidCutouts = new List<string>();
            // Every new cutout is checked, including component-tied ones on Creo. Each one with a
            // self-intersecting contour is logged, and its designator is remembered.
            foreach (var newCutout in newDesign.Cutouts)
            {
                if (newCutout.HasSelfIntersections(out var _))
                {
                    invalidCutouts.Add(newCutout.Designator);
                    errorHandlingService.LogError($"Unable to create {newCutout.Designator} because of self-intersecting contour. Please check it on ECAD side and try again.");
                }
            }

            // Old cutouts that share a designator with an invalid new contour get no Delete, Move
            // or Modify item.
            foreach (BoardCutout oldCutout in oldDesign.Cutouts.Where(c => !invalidCutouts.Contains(c.Designator)))
            {
                // The lookup goes across all board objects. If the designator is absent or belongs
                // to a non-cutout object, the cast yields null and the old cutout is reported as
                // deleted.
                var newCutoutCandidate = newDesign.GetBoardObjectByDesignator(oldCutout.Designator) as BoardCutout;
                if (newCutoutCandidate == null)
                {
                    DesignChangeItem changeItem = new DesignChangeItem()
                    {
                        ObjectDesignator = oldCutout.Designator,
                        ObjectType = DataChangeObjectType.Cutout,
                        BoardObject = oldCutout,
                        ChangeType = DataChangeType.Delete,
                        AssociatedComponentDesignator = oldCutout.AssociatedComponentDesignator
                    };
                    result.Add(changeItem);
                    continue;
                }
                // Removing the matched cutout keeps it out of the final Added list. If the
                // candidate was never in the set, as for a component-tied cutout on Creo, Remove
                // does nothing.
                newCutouts.Remove(newCutoutCandidate);

                // Placement and shape are checked separately, so one cutout can produce both a
                // Move and a Modify item.
                if (!boardGeometryService.AreBoardObjectPlacementsEqual(
                                boardGeometryService.GetBoardObjectPlacementData(newCutoutCandidate),
                                boardGeometryService.GetBoardObjectPlacementData(oldCutout)))
                {
                    DesignChangeItem changeItem = new DesignChangeItem()
                    {
                        ObjectDesignator = oldCutout.Designator,
                        ObjectType = DataChangeObjectType.Cutout,
                        BoardObject = oldCutout,
                        ChangeType = DataChangeType.Move,
                        AssociatedComponentDesignator = oldCutout.AssociatedComponentDesignator
                    };
                    result.Add(changeItem);
                }
                // The NeedUpdate flag on the old cutout forces a Modify even when the shapes
                // compare equal.
                if (oldCutout.NeedUpdate ||
                    !ShapeComparisonUtility.Equal(newCutoutCandidate.Shape, oldCutout.Shape, designShapeService))
                {
                    DesignChangeItem changeItem = new DesignChangeItem()
                    {
                        ObjectDesignator = oldCutout.Designator,
                        ObjectType = DataChangeObjectType.Cutout,
                        BoardObject = oldCutout,
                        ChangeType = DataChangeType.Modify,
                        AssociatedComponentDesignator = oldCutout.AssociatedComponentDesignator,
                    };

                    // The spline warning is attached only in the Develop repository domain and
                    // only when the old shape contains a spline.
                    if (hostingEnvironmentService.Domain == RepositoryDomain.Develop && ComplexShape.HasSpline(oldCutout.Shape))
                    {
                        changeItem.WarningMessage = Properties.LocalizedStrings.WaringTooltipSplineIsInShape;
                    }

                    result.Add(changeItem);
                }
            }

            // Whatever remains in newCutouts had no old counterpart and is reported as Added.
            result.AddRange(newCutouts.Select<BoardCutout, DesignChangeItem>(cutout => new DesignChangeItem()
            {
                ObjectDesignator = cutout.Designator,
                ObjectType = DataChangeObjectType.Cutout,
                BoardObject = cutout,
                ChangeType = DataChangeType.Added,
                AssociatedComponentDesignator = cutout.AssociatedComponentDesignator
            }));

            return result;
        }

        /// <summary>
        /// Produces a PropertyChange for each new component type whose matched old type differs in
        /// non-empty properties, or, outside Creo, in body height. New types with no old match, and
        /// old types with no new match, produce nothing here.
        /// </summary>
        private IEnumerable<DesignChangeItem> DetectComponentTypePropertiesChanges(IDesignData newDesign, IDesignData oldDesign, ServerSettingsLazyCache serverSettingsCache)
        {
            // A null ComponentTypes collection on either design is treated as empty.
            var oldComponentTypes = oldDesign.ComponentTypes?.ToList() ?? new List<BoardComponentType>();
            var newComponentTypes = newDesign.ComponentTypes?.ToList() ?? new List<BoardComponentType>();
            // Compares property dictionaries with case-insensitive string comparison, using the
            // comparer wrapper as given.
            var eqComparer = new DictionaryComparer<string, string>(new NullStringComparer(StringComparer.OrdinalIgnoreCase));

            foreach (var newComponentType in newComponentTypes)
            {
                // An old type matches either by case-insensitive Id or through a footprint-update
                // relation. The first old type in list order that satisfies either test wins.
                var oldComponentType =
                    oldComponentTypes.FirstOrDefault(type => type.Id.Equals(newComponentType.Id, StringComparison.OrdinalIgnoreCase) ||
                                                             BoardComponentTypeUtils.IsFootprintUpdateRelation(type, newComponentType, errorHandlingService));

                // Fallback for Inventor when component recognition is enabled in the server
                // settings: the new type's CompanyComponentId is tried against old Ids.
                if (oldComponentType == null && hostingEnvironmentService.HostProduct == HostProduct.Inventor && serverSettingsCache.EnableComponentsRecognition)
                {
                    oldComponentType = oldComponentTypes.FirstOrDefault(type => type.Id.Equals(newComponentType.CompanyComponentId, StringComparison.OrdinalIgnoreCase));
                }

                if (oldComponentType != null)
                {
                    // On Inventor, a type is skipped entirely when any of its old components uses
                    // its own 3D body on the MCAD side.
                    if (hostingEnvironmentService.HostProduct == HostProduct.Inventor && oldComponentType.Components.Any(component => component.IsMcadUsesOwn3dBody))
                    {
                        continue;
                    }

                    // Properties with null or empty values are dropped on both sides, so a
                    // property that goes from empty to absent is not a change.
                    var tagsFromOld = DictionaryUtilities.MakeDictionaryFromTuples<string, string>(oldComponentType.Properties)
                        .Where(itm => !string.IsNullOrEmpty(itm.Value)).ToDictionary(itm => itm.Key, itm => itm.Value);

                    var tagsFromNew = DictionaryUtilities.MakeDictionaryFromTuples<string, string>(newComponentType.Properties)
                        .Where(itm => !string.IsNullOrEmpty(itm.Value)).ToDictionary(itm => itm.Key, itm => itm.Value);

                    // On CreoParametric only the new keys are renamed through CorrectNameForCreo
                    // and upper-cased. When two keys end up with the same name, the value of the
                    // first key enumerated is kept and later ones are dropped.
                    if (hostingEnvironmentService.HostProduct == HostProduct.CreoParametric)
                    {
                        var uniqueProps = new Dictionary<string, string>();
                        foreach (var tagFromOld in tagsFromNew)
                        {
                            var tagKey = ChangeDetectionHelper.CorrectNameForCreo(tagFromOld.Key).ToUpper();
                            if (!uniqueProps.ContainsKey(tagKey))
                            {
                                uniqueProps[tagKey] = tagFromOld.Value;
                            }
                        }
                        tagsFromNew = uniqueProps;
                    }

                    // Outside Creo, body height is compared too, using ContainsAndEqual rather
                    // than full equality. On Creo, only Equals on the property dictionaries is
                    // used.
                    if (hostingEnvironmentService.HostProduct != HostProduct.Creo)
                    {
                        //check BodyShape
                        int oldHeight = oldComponentType.BodyShape.Height;
                        int newHeight = newComponentType.BodyShape.Height;

                        // The item is keyed to the new type's Id and object, not the old one, even
                        // when the match came through a footprint relation or CompanyComponentId.
                        if (!eqComparer.ContainsAndEqual(tagsFromOld, tagsFromNew) || oldHeight != newHeight)
                        {
                            yield return new DesignChangeItem()
                            {
                                ObjectType = DataChangeObjectType.Component,
                                BoardComponentType = newComponentType,
                                ChangeType = DataChangeType.PropertyChange,
                                ComponentTypeId = newComponentType.Id
                            };
                        }
                    }
                    else
                    {
                        // On Creo, body height plays no part in detecting a change.
                        if (!eqComparer.Equals(tagsFromOld, tagsFromNew))
                        {
                            yield return new DesignChangeItem()
                            {
                                ObjectType = DataChangeObjectType.Component,
                                BoardComponentType = newComponentType,
                                ChangeType = DataChangeType.PropertyChange,
                                ComponentTypeId = newComponentType.Id
                            };
                        }
                    }
                }
            }
        }
    }
}
