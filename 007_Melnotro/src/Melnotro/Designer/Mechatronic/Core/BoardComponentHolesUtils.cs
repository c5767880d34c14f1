/*
 * Moves board components to follow their holes between two syncs of a design. Holes are grouped by
 * component designator, and a group's largest hole, when no other hole shares its diameter, acts
 * as the anchor that carries the component. Old component types that match no new type are cloned
 * with their components relocated, then appended to the new design. Under an MCAD host, bodyless
 * multi-hole components are also checked, and a warning is logged when a hole move cannot be
 * turned into a component move.
 */
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Settings.Caching;
using Melnotro.Designer.Mechatronic.Contracts.Utilities;
using Melnotro.Designer.Mechatronic.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Melnotro.Designer.Mechatronic.Core
{
    public static class BoardComponentHolesUtils
    {
        /// <summary>
        /// Holes that belong to one component designator, with the anchor hole picked from among
        /// them.
        /// </summary>
        private class ComponentHolesGroup
        {
            public static List<ComponentHolesGroup> GetComponentHolesGroups(IEnumerable<BoardHole> holes)
            {
                // Holes with a null or empty designator are dropped, so each returned group has
                // exactly one non-empty designator and at least one hole.
                return holes
                        .GroupBy(hole => hole.AssociatedComponentDesignator)
                        .Where(g => !string.IsNullOrEmpty(g.Key))
                        .Select(grouping => new ComponentHolesGroup(grouping))
                        .ToList();
            }

            public IReadOnlyList<BoardHole> Holes { get; }

            private ComponentHolesGroup(IEnumerable<BoardHole> holes)
            {
                Holes = holes.ToList();

                // For diameters 3, 3 and 1.5, the top group holds two holes, so MainHole stays
                // null. For diameters 3, 1.5 and 1.5, the single 3 hole becomes MainHole.
                var mainHoles = Holes.GroupBy(hole => hole.Diameter).OrderByDescending(grouping => grouping.Key).First();
                if (mainHoles.Count() == 1)
                {
                    MainHole = mainHoles.First();
                }

                // Every hole in the group shares this designator, so the first one stands for all
                // of them.
                ComponentDesignator = Holes.FirstOrDefault()?.AssociatedComponentDesignator ?? string.Empty;
            }

            public string ComponentDesignator { get; }

            public BoardHole MainHole { get; }

            public bool IsMultipleHole => Holes.Count > 1;
        }

        /// <summary>
        /// Mutates newDesign by appending relocated component types. When the host is MCAD, it also
        /// logs warnings. Both steps compare newDesign against oldDesign, which is only read.
        /// </summary>
        public static void UpdateComponentLocationsByHoles(IDesignData newDesign, 
                                                           IDesignData oldDesign, 
                                                           IHostingEnvironmentService hostingEnvironmentService, 
                                                           IErrorHandlingService errorHandlingService,
                                                           ServerSettingsLazyCache serverSettingsCache)
        {
            //Identify board component types that should be updated by hole locations 
            var componentTypesByHolesLocations = GetComponentTypesUpdatedByHoleLocations(newDesign, oldDesign, hostingEnvironmentService, errorHandlingService, serverSettingsCache);
            if (componentTypesByHolesLocations.Any())
            {
                // The updated types come from old types that matched no new type, so they are
                // added to the list rather than replacing entries.
                newDesign.ComponentTypes = newDesign.ComponentTypes.Concat(componentTypesByHolesLocations);
            }

            if (hostingEnvironmentService.HostApp == HostingApplicationType.Mcad)
            {
                // Designators with a body in either design are excluded, because only bodyless
                // components are checked for hole-driven moves.
                var componentDesignatorsHasBody = GetComponentDesignatorsWithBody(newDesign, oldDesign);
                // Single-hole groups are left out because their only hole is always the anchor, so
                // neither warning can apply to them.
                var componentHolesGroup = ComponentHolesGroup.GetComponentHolesGroups(newDesign.Holes.Where(hole => !componentDesignatorsHasBody.Contains(hole.AssociatedComponentDesignator))).Where(c => c.IsMultipleHole).ToList();

                // Groups with no unique largest hole have no anchor, so a moved hole cannot say
                // where the component goes.
                foreach (var designator in GetComponentDesignatorsCantBeMovedByHole(componentHolesGroup, oldDesign))
                {
                    errorHandlingService.LogWarning(string.Format(LocalizedStrings.Unable_sync_bodyless_component_multihole_same_size, designator));
                }

                // The anchor stayed in place but another hole moved, so the component is not moved
                // and the user is told.
                foreach (var designator in GetMovableComponentDesignatorsSecondaryHoleMovedOnly(componentHolesGroup, oldDesign))
                {
                    errorHandlingService.LogWarning(string.Format(LocalizedStrings.Secondary_hole_of_movable_bodybess_component_moved, designator));
                }
            }
        }

        private static IEnumerable<BoardComponentType> GetComponentTypesUpdatedByHoleLocations(
                                                           IDesignData newDesign,
                                                           IDesignData oldDesign,
                                                           IHostingEnvironmentService hostingEnvironmentService,
                                                           IErrorHandlingService errorHandlingService,
                                                           ServerSettingsLazyCache serverSettingsCache)
        {
            var newHoleGroups = ComponentHolesGroup.GetComponentHolesGroups(newDesign.Holes);
            var oldHoleGroups = ComponentHolesGroup.GetComponentHolesGroups(oldDesign.Holes);
            // A new group counts as top priority when it has an anchor hole and at least one old
            // hole with its designator lies away from that anchor's new location. For example, an
            // old hole at (0,0) and a new anchor at (5,0) qualify.
            var oldHoles = oldDesign.Holes.Where(h => !string.IsNullOrEmpty(h.AssociatedComponentDesignator));

            //Top priority component holes, bodyless single-hole or multi-holes component which are moved since last sync.
            var topPriorityComponentHolesGroups = newHoleGroups.Where(c => c.MainHole is { } && oldHoles.Any(oc => oc.AssociatedComponentDesignator == c.ComponentDesignator && !c.MainHole.Location.IsCloseTo(oc.Location)))
                                                               .ToList();

            List<BoardComponentType> tempList = [];

            foreach (var oldComponentType in oldDesign.ComponentTypes)
            {
                // On ECAD, old types that carry a server model id are skipped. On MCAD, only types
                // whose body shape is missing or marked bodyless on ECAD go on.
                if (hostingEnvironmentService.HostApp == HostingApplicationType.Ecad)
                {
                    //Catching-up 3DBody change/association updated since last sync.
                    if (!string.IsNullOrEmpty(oldComponentType?.BodyShape?.ModelData?.ModelIdOnServer))
                    {
                        continue;
                    }
                }
                else if (hostingEnvironmentService.HostApp == HostingApplicationType.Mcad && !(oldComponentType.BodyShape?.IsBodylessOnEcad ?? true))
                {
                    //Could only process Body-less Type with multipes holes.
                    continue;
                }

                // The recognition parameter is looked up by company id on ECAD, and with null on
                // other hosts.
                var companyId = hostingEnvironmentService.HostApp == HostingApplicationType.Ecad ?
                    serverSettingsCache.ECompanyComponentId :
                    null;

                // Becomes true when the old type still exists in the new design, either by the
                // same Id or by a recognition value that matches its CompanyComponentId. Such
                // types are not relocated.
                bool isComponentTypeNotChanged = false;

                //Not Modified Check
                foreach (var newComponentType in newDesign.ComponentTypes)
                {
                    if (newComponentType.Id == oldComponentType.Id)
                    {
                        isComponentTypeNotChanged = true;
                        break;
                    }

                    // The recognition match ignores case, and an empty recognition value never
                    // matches.
                    if (serverSettingsCache.EnableComponentsRecognition)
                    {
                        var newComponentId = newComponentType.GetComponentRecognitionParameterValue(companyId);
                        if (!string.IsNullOrEmpty(newComponentId) &&
                            newComponentId.Equals(oldComponentType.CompanyComponentId, StringComparison.OrdinalIgnoreCase))
                        {
                            isComponentTypeNotChanged = true;
                            break;
                        }
                    }
                }

                if (!isComponentTypeNotChanged)
                {
                    // With native MCAD models, an old type whose model display name matches a new
                    // type's DMS model file name counts as present, so it is not relocated.
                    if (serverSettingsCache.UseNativeMCADModels)
                    {
                        if (hostingEnvironmentService.HostProduct == HostProduct.MCADSw || hostingEnvironmentService.HostProduct == HostProduct.MCADOther)
                        {
                            if (oldComponentType is { })
                            {
                                var exists = false;
                                foreach (var newComp in newDesign.ComponentTypes.Where(type => !string.IsNullOrEmpty(type.GetDmsModelPathName(serverSettingsCache))))
                                {
                                    var dmsPathNameNew = newComp.GetDmsModelPathName(serverSettingsCache);
                                    var dmsFileNameNew = string.Empty;

                                    if (hostingEnvironmentService.HostProduct == HostProduct.MCADSw)
                                    {
                                        // On MCADSw, the path must split on ':' into exactly two
                                        // parts, and the file name is taken from the second part.
                                        // For example, "A:dir/Part1.ext" gives "Part1". Any other
                                        // part count skips this candidate.
                                        var dmsPathNames = dmsPathNameNew.Split(':');

                                        if (dmsPathNames.Length != 2)
                                        {
                                            continue;
                                        }

                                        // Any exception while reading the file name skips this
                                        // candidate instead of failing the sync.
                                        try
                                        {
                                            dmsFileNameNew = Path.GetFileNameWithoutExtension(dmsPathNames[1]);
                                        }
                                        catch (Exception)
                                        {
                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        // On other MCAD products, the whole DMS path name is
                                        // compared with the display name.
                                        dmsFileNameNew = dmsPathNameNew;
                                    }

                                    if (!string.IsNullOrEmpty(dmsFileNameNew))
                                    {
                                        var dmsFileNameOld = oldComponentType.BodyShape?.ModelData?.ModelDisplayName;

                                        if (!string.IsNullOrEmpty(dmsFileNameOld) && dmsFileNameOld.Equals(dmsFileNameNew, StringComparison.OrdinalIgnoreCase))
                                        {
                                            exists = true;
                                            break;
                                        }
                                    }
                                }

                                if (exists)
                                {
                                    continue;
                                }
                            }
                        }
                    }

                    var componentsWithModifiedLocation = new List<BoardComponent>();
                    // Each top-priority anchor hole moves the old type's components that have its
                    // designator.
                    foreach (var component in topPriorityComponentHolesGroups.Select(c => c.MainHole))
                    {
                        foreach (var targetComponent in oldComponentType.Components.Where(d => d.Designator == component.AssociatedComponentDesignator))
                        {
                            var newLocation = component.Location;
                            // The old group needs its own anchor to give the component's offset
                            // from that hole. Without one, the component goes straight to the new
                            // hole location.
                            var holeGroup = oldHoleGroups.FirstOrDefault(group => group.MainHole is { } && group.ComponentDesignator == component.AssociatedComponentDesignator);

                            if (holeGroup is { })
                            {
                                // For example, an old anchor at (10,10) and a component at (8,10)
                                // give an offset of (2,0). A new anchor at (15,10) then places the
                                // component at (13,10).
                                var oldTranslation = holeGroup.MainHole.Location - targetComponent.Location;
                                newLocation -= oldTranslation;
                            }

                            // Components whose computed location matches the current one are
                            // dropped. A type with no moved components is not emitted.
                            if (!targetComponent.Location.IsCloseTo(newLocation))
                            {
                                // A copy is changed so the old design's component keeps its
                                // location.
                                var newCopy = targetComponent.Clone() as BoardComponent;
                                newCopy.Location = newLocation;
                                componentsWithModifiedLocation.Add(newCopy);
                            }
                        }
                    }

                    if (componentsWithModifiedLocation.Count != 0)
                    {
                        var typeByHoleUpdated = oldComponentType.Clone() as BoardComponentType;
                        // The moved copies replace the clone's entries with the same designator,
                        // and the other components stay as they were.
                        typeByHoleUpdated.Components.RemoveAll(compNew => componentsWithModifiedLocation.Any(compOld => compOld.Designator == compNew.Designator));
                        typeByHoleUpdated.Components.AddRange(componentsWithModifiedLocation);
                        tempList.Add(typeByHoleUpdated);
                    }
                }
            }

            return tempList;
        }

        /// <summary>
        /// A lazy sequence, so it is re-evaluated each time it is enumerated. Duplicate designators
        /// can appear, which the caller's Contains tolerates.
        /// </summary>
        private static IEnumerable<string> GetComponentDesignatorsWithBody(IDesignData newDesign, IDesignData oldDesign)
        {
            foreach (var boardComponentType in newDesign.ComponentTypes)
            {
                if (boardComponentType is { })
                {
                    var hasModelIdOnAdLibrary = !string.IsNullOrEmpty(boardComponentType.BodyShape?.ModelData?.ModelIdOnServer);
                    // A type with a server model id counts every component as having a body.
                    // Otherwise only components flagged IsMcadUsesOwn3dBody count.
                    foreach (var boardComponent in boardComponentType.Components.Where(component => hasModelIdOnAdLibrary || component.IsMcadUsesOwn3dBody))
                    {
                        yield return boardComponent.Designator;
                    }
                }
            }

            // Old types with a body shape that is not bodyless on ECAD contribute all of their
            // components.
            foreach (var boardComponentType in oldDesign.ComponentTypes.Where(type => !(type.BodyShape?.IsBodylessOnEcad ?? true)))
            {
                if (boardComponentType is { })
                {
                    foreach (var boardComponent in boardComponentType.Components)
                    {
                        yield return boardComponent.Designator;
                    }
                }
            }
        }

        /// <summary>
        /// Yields the designators of anchored groups where the anchor stayed in place but some
        /// other hole moved.
        /// </summary>
        private static IEnumerable<string> GetMovableComponentDesignatorsSecondaryHoleMovedOnly(IEnumerable<ComponentHolesGroup> bodylessMultipleHolesGroups, IDesignData oldDesign)
        {
            var validGroups = bodylessMultipleHolesGroups.Where(c => c.MainHole != null);
            foreach (var holesGroup in validGroups)
            {
                var movedHoles = GetMovedHoles(holesGroup, oldDesign)
                                               .ToList();

                // Because the anchor is not in movedHoles, any remaining entry is a secondary
                // hole.
                if (!movedHoles.Contains(holesGroup.MainHole) && movedHoles.Any(hole => hole != holesGroup.MainHole))
                {
                    yield return holesGroup.ComponentDesignator;
                }
            }
        }

        /// <summary>
        /// Yields the designators of anchorless groups that have at least one moved hole.
        /// </summary>
        private static IEnumerable<string> GetComponentDesignatorsCantBeMovedByHole(IEnumerable<ComponentHolesGroup> bodylessMultipleHolesGroups, IDesignData oldDesign)
        {
            // These groups have two or more holes that share the largest diameter.
            var invalidGroups = bodylessMultipleHolesGroups.Where(c => c.MainHole == null);
            var result = new HashSet<string>();
            foreach (var group in invalidGroups)
            {
                if (GetMovedHoles(group, oldDesign).Any())
                {
                    result.Add(group.ComponentDesignator);
                }
            }

            return result;
        }

        /// <summary>
        /// A hole counts as moved when no old hole with its designator lies close to its location.
        /// Diameter is not compared, and a designator with no old holes has every hole reported as
        /// moved.
        /// </summary>
        private static IEnumerable<BoardHole> GetMovedHoles(ComponentHolesGroup multipleHolesGroup, IDesignData oldDesign)
        {
            var associatedHoles = oldDesign.Holes.Where(hole => hole.AssociatedComponentDesignator == multipleHolesGroup.ComponentDesignator)
                                                 .ToList();

            foreach (var hole in multipleHolesGroup.Holes)
            {
                // Matching is by position only, so two holes may both match the same old hole.
                if (associatedHoles.FirstOrDefault(boardHole => boardHole.Location.IsCloseTo(hole.Location)) is null)
                {
                    yield return hole;
                }
            }
        }
    }
}
