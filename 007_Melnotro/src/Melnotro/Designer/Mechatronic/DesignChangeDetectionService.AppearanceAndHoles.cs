using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Settings.Caching;
using Melnotro.Designer.Mechatronic.Properties;
using Melnotro.Designer.Mechatronic.Contracts.Settings;
using Melnotro.Designer.Mechatronic.Contracts.Utilities;

namespace Melnotro.Designer.Mechatronic
{
    internal partial class DesignChangeDetectionService : IDesignChangeDetectionService
    {
        /// <summary>
        /// Builds a change item keyed on the old component: its id, variant name and designator
        /// identify the change. c_new may be null, and then BoardComponentType is null.
        /// </summary>
        private DesignChangeItem NewChangeItem(BoardComponent c_old, BoardComponent c_new, DataChangeType c_type, DataChangeObjectType c_objType = DataChangeObjectType.Component, DataChangeSubType changeSubType = DataChangeSubType.Undefined)
        {
            return new DesignChangeItem
            {
                ComponentId = c_old.Id,
                VariantName = c_old.VariantName,
                ObjectDesignator = c_old.Designator,
                BoardObject = c_old,
                NewObject = c_new,
                ObjectType = c_objType,
                ChangeType = c_type,
                ChangeSubType = changeSubType,
                BoardComponentType = c_new?.ComponentType
            };
        }

        // Another version's component comparison, over another component model (device, value, pins, four-state bodies ...);
        // this version's, over the contracts' model, stand in DesignChangeDetectionService.Components.cs and .ComponentsNoCCID.cs. Left out (README).
#if OTHER_VERSION
        /// <summary>
        /// Pairs each remote component with a local one by Id and yields one item per detected
        /// difference. A remote component with no local match is reported as new, but only when
        /// variants is false. Local components absent from the remote design are not reported here.
        /// </summary>
        private IEnumerable<DesignChangeItem> DetectComponentsChanges(IDesignData remoteDesign, IDesignData localDesign,
            ServerSettingsLazyCache serverSettingsCache,
            ChangeDetectionContext context = null, bool variants = false)
        {
            // Set of library names whose package type changes are reportable. It is built once per
            // call, not once per component.
            var defaultComponentBodyLibrary = new HashSet<string>(serverSettingsCache.GetServerSettings().DefaultComponentBodyLibrary);
            foreach (var c_new in remoteDesign.BoardComponentTypes.SelectMany(x => x.Components))
            {
                // When variants is false, only local components with an empty VariantName can
                // match. This keeps a variant copy from being paired with the base component that
                // has the same Id.
                var c_old = localDesign.BoardComponentTypes.SelectMany(a => a.Components)
                    .FirstOrDefault(a => a.Id == c_new.Id && (variants || string.IsNullOrEmpty(a.VariantName)));
                // First cannot throw here, because c_new was itself taken from remoteDesign's
                // component types.
                var c_ct_new = remoteDesign.BoardComponentTypes.First(x => x.Components.Any(y => y.Id == c_new.Id));
                // This is non-null whenever c_old is non-null, since it searches the same local
                // types without the variant filter. The dereferences of c_ct_old below rely on
                // that.
                var c_ct_old = localDesign.BoardComponentTypes.FirstOrDefault(x => x.Components.Any(y => y.Id == c_new.Id));
                if (c_old != null)
                {
                    //extra parameters cannot change for none part level components
                    if ((c_new.ComponentType == null ||
                         c_new.ComponentType.ComponentKind !=
                         BoardComponentType.ComponentKindEnum.ComponentNonPartLevel))
                    {
                        // In the Melnotro host, device, package, height, mount and BOM are
                        // compared. Other hosts compare only library and code reference.
                        if (hostingEnvironmentService.HostApp == HostingApplicationType.Melnotro)
                        {
                            // Detects a value and device that were swapped: the device became
                            // empty and the value filled, while the old value was empty and the
                            // old device set. This is skipped when the context belongs to this
                            // same design, and then the plain device comparison below applies
                            // instead.
                            if ((context == null || !string.Equals(context.DesignId, remoteDesign.DesignId, StringComparison.OrdinalIgnoreCase)) &&
                                (c_old.isEmptyString(c_new.Component.Device) && !c_old.isEmptyString(c_new.Component.Value) && c_old.isEmptyString(c_old.Component.Value) && 
                                 !c_old.isEmptyString(c_old.Component.Device)))
                            {
                                yield return NewChangeItem(c_old, c_new, DataChangeType.ExtraParameterChange, DataChangeObjectType.Component, DataChangeSubType.SwappedValueWithDevice);
                            }
                            else if (c_old.Component.Device != c_new.Component.Device)
                            {
                                yield return NewChangeItem(c_old, c_new, DataChangeType.ExtraParameterChange, DataChangeObjectType.Component, DataChangeSubType.Device);
                            }
                            // A package type change is reported only for components from a default
                            // body library, and only when appearance or model detection is
                            // enabled.
                            if (c_old.Component.PackageType != c_new.Component.PackageType)
                            {
                                if ((designChangesPolicy.DetectComponentAppearanceChanges || designChangesPolicy.DetectComponentModelChanges) && 
                                    defaultComponentBodyLibrary.Contains(c_new.Component.Library))
                                {
                                    yield return NewChangeItem(c_old, c_new, DataChangeType.ExtraParameterChange, DataChangeObjectType.Component, hostingEnvironmentService.IsPcbDesign() ? DataChangeSubType.PcbPackageType : DataChangeSubType.SchPackageType);
                                }
                            }
                            // Equals is used rather than != so that the comparison follows the
                            // height type's own equality.
                            if (!c_new.Component.MechanicalHeight.Equals(c_old.Component.MechanicalHeight))
                            {
                                yield return NewChangeItem(c_old, c_new, DataChangeType.ExtraParameterChange, DataChangeObjectType.Component, DataChangeSubType.Height);
                            }
                            if (c_old.Component.MountType != c_new.Component.MountType)
                            {
                                yield return NewChangeItem(c_old, c_new, DataChangeType.ExtraParameterChange, DataChangeObjectType.Component, DataChangeSubType.MountType);
                            }

                            // Reported only when the BOM exclusion flag flips, not when it stays
                            // set.
                            var excludedFromBom =
                                c_old.Component.Properties.IsExcludedFromBOM() !=
                                c_new.Component.Properties.IsExcludedFromBOM();
                            if (excludedFromBom)
                            {
                                yield return NewChangeItem(c_old, c_new, DataChangeType.AssemblyChanged,
                                    DataChangeObjectType.Component, DataChangeSubType.ExcludeFromBom);
                            }
                        }
                        else
                        {
                            if (c_old.Component.Library != c_new.Component.Library ||
                                c_old.Component.CodeReference != c_new.Component.CodeReference)
                            {
                                // In a PCB design with model detection enabled, a change in either
                                // field is a footprint change. In a schematic design, only a code
                                // reference change counts.
                                if (designChangesPolicy.DetectComponentModelChanges && hostingEnvironmentService.IsPcbDesign())
                                {
                                    yield return NewChangeItem(c_old, c_new, DataChangeType.ComponentStandardChange, DataChangeObjectType.Component, DataChangeSubType.Footprint);
                                } 
                                else if (hostingEnvironmentService.IsSchDesign() && c_old.Component.CodeReference != c_new.Component.CodeReference)
                                {
                                    yield return NewChangeItem(c_old, c_new, DataChangeType.ComponentStandardChange, DataChangeObjectType.Component, DataChangeSubType.SchFootprint);
                                }
                            }
                        }

                        //Pin checks
                        var oldPins = c_old.Component.ComponentType.Pins.ToDictionary(p => p.PinName, StringComparer.OrdinalIgnoreCase);
                        // Pins are matched by name, ignoring case. New pins and removed pins alone
                        // do not produce an item.
                        foreach (var pin in c_new.Component.ComponentType.Pins)
                        {
                            if (oldPins.ContainsKey(pin.PinName))
                            {
                                var oldPin = oldPins[pin.PinName];
                                // A pin differs when its pad assignment count changes or an old
                                // package designator is missing from the new pin. For example, old
                                // pads {1,2} and new pads {1,3} differ.
                                if (oldPin.PackagePadAssignments.Count != pin.PackagePadAssignments.Count ||
                                    oldPin.PackagePadAssignments.Any(packageP =>
                                        pin.PackagePadAssignments.Find(newP =>
                                            newP.PackageDesignator.Equals(packageP.PackageDesignator,
                                                StringComparison.OrdinalIgnoreCase)) == null))
                                {
                                    yield return NewChangeItem(c_old, c_new, DataChangeType.EcadCompoenentPinDefinitionChange);
                                    // One pin definition item per component is enough, so the scan
                                    // stops at the first differing pin.
                                    break;
                                }
                            }
                        }
                    }

                    // The draft exclusion check runs for every matched component, including non
                    // part-level ones.
                    var excludedFromDraft =
                        c_old.Component.Properties.IsExcludedFromDraft() !=
                        c_new.Component.Properties.IsExcludedFromDraft();
                    if (excludedFromDraft)
                    {
                        yield return NewChangeItem(c_old, c_new, DataChangeType.DraftChanged, DataChangeObjectType.Component, DataChangeSubType.ExcludeFromDraft);
                    }
                    // When MCAD set the position, every check below is skipped: insert, library,
                    // placement, body, height and designator. The exception is a context whose
                    // DesignId matches this design.
                    if (c_new.PositionSetByMCAD &&
                        (context == null || !string.Equals(context.DesignId, remoteDesign.DesignId, StringComparison.OrdinalIgnoreCase)))
                    {
                        continue;
                    }
                    if (c_new.IsBoardInsert != c_old.IsBoardInsert)
                    {
                        yield return NewChangeItem(c_old, c_new, DataChangeType.BoardInsertAdded,
                            DataChangeObjectType.Component);
                    }

                    // An unknown library type on either side is always reported, even when both
                    // sides are equal.
                    if (c_ct_new.LibraryType == ComponentType_V2.UnknownType ||
                        c_ct_old.LibraryType == ComponentType_V2.UnknownType ||
                        c_ct_old.LibraryType != c_ct_new.LibraryType)
                    {
                        yield return NewChangeItem(c_old, c_new, DataChangeType.LibraryTypeChange,
                            DataChangeObjectType.Component);
                    }

                    // Non part-level components never get a layer or position placement item. A
                    // pin or lock change still yields Placement below.
                    if (c_old.ComponentType.ComponentKind != BoardComponentType.ComponentKindEnum.ComponentNonPartLevel &&
                        (c_new.Layer != c_old.Layer ||
                        c_new.Position.X != c_old.Position.X ||
                         c_new.Position.Y != c_old.Position.Y ||
                         c_new.Position.Angle != c_old.Position.Angle))
                    {
                        yield return NewChangeItem(c_old, c_new, DataChangeType.Placement);
                    }
                    if (c_new.Role != c_old.Role)
                    {
                        yield return NewChangeItem(c_old, c_new, DataChangeType.Connect);
                    }

                    // When both body shapes exist, the Model3D item is yielded when the policy
                    // allows it and the height or any imported or shared body id differs.
                    if (c_ct_new.BodyShape != null && c_ct_old.BodyShape != null)
                    {
                        if (c_ct_new.BodyShape.Height != c_ct_old.BodyShape.Height)
                            yield return NewChangeItem(c_old, c_new, DataChangeType.Body);
                        if (c_old.ComponentType.ComponentKind != BoardComponentType.ComponentKindEnum.ComponentNonPartLevel &&
                            (designChangesPolicy.DetectComponentModelChanges || designChangesPolicy.DetectCollisionChanges) &&
                            (c_ct_new.BodyShape.Height != c_ct_old.BodyShape.Height ||
                             !(c_ct_old.BodyShape.TopImportedId == c_ct_new.BodyShape.TopImportedId &&
                               c_ct_old.BodyShape.SideImportedId == c_ct_new.BodyShape.SideImportedId &&
                               c_ct_old.BodyShape.BaseImportedId == c_ct_new.BodyShape.BaseImportedId &&
                               c_ct_old.BodyShape.TopSharedId == c_ct_new.BodyShape.TopSharedId &&
                               c_ct_old.BodyShape.SideSharedId == c_ct_new.BodyShape.SideSharedId &&
                               c_ct_old.BodyShape.BaseSharedId == c_ct_new.BodyShape.BaseSharedId)))
                        {
                            yield return NewChangeItem(c_old, c_new, DataChangeType.Body, DataChangeObjectType.Component, DataChangeSubType.Model3D);
                        }
                    }
                    else if (!ReferenceEquals(c_ct_new.BodyShape, c_ct_old.BodyShape))
                    {
                        yield return NewChangeItem(c_old, c_new, DataChangeType.Body);
                        if (c_old.ComponentType.ComponentKind != BoardComponentType.ComponentKindEnum.ComponentNonPartLevel &&
                            (designChangesPolicy.DetectComponentModelChanges || designChangesPolicy.DetectCollisionChanges))
                        {
                            yield return NewChangeItem(c_old, c_new, DataChangeType.Body, DataChangeObjectType.Component, DataChangeSubType.Model3D);
                        }
                    }

                    if (c_new.IsPinned != c_old.IsPinned ||
                        c_new.IsLocked != c_old.IsLocked)
                    {
                        yield return NewChangeItem(c_old, c_new, DataChangeType.Placement);
                    }
                    if (c_ct_new.Height != c_ct_old.Height)
                    {
                        yield return NewChangeItem(c_old, c_new, DataChangeType.ChangeHeight, DataChangeObjectType.ChangeHeightComponent);
                    }

                    if (c_new.Model.LinkUsage != c_old.Model.LinkUsage)
                    {
                        yield return NewChangeItem(c_old, c_new, DataChangeType.ModelParameterChange);
                    }
                    // Adding or removing the four-state shape is a body change. When both exist,
                    // top ids and height are compared.
                    if (c_ct_new.FourStateBodyShape == null && c_ct_old.FourStateBodyShape != null ||
                        c_ct_new.FourStateBodyShape != null && c_ct_old.FourStateBodyShape == null)
                    {
                        yield return NewChangeItem(c_old, c_new, DataChangeType.Body);
                    }
                    else
                    if (c_ct_new.FourStateBodyShape != null && c_ct_old.FourStateBodyShape != null && (
                        c_ct_new.FourStateBodyShape.TopSharedId != c_ct_old.FourStateBodyShape.TopSharedId ||
                        c_ct_new.FourStateBodyShape.TopImportedId != c_ct_old.FourStateBodyShape.TopImportedId ||
                        c_ct_new.FourStateBodyShape.Height != c_ct_old.FourStateBodyShape.Height
                        ))
                    {
                        yield return NewChangeItem(c_old, c_new, DataChangeType.Body);
                    }

                    // Designator checks come last, because each branch ends the component's
                    // processing with continue. A template designator equal to the old one means
                    // nothing changed.
                    if (c_new.TemplateDesignator != null &&
                        c_new.TemplateDesignator.Equals(c_old.TemplateDesignator, StringComparison.OrdinalIgnoreCase))
                        continue;
                    // The new template designator takes precedence over the new plain designator.
                    if (c_new.TemplateDesignator != null &&
                        !c_old.Designator.Equals(c_new.TemplateDesignator, StringComparison.OrdinalIgnoreCase))
                    {
                        yield return NewChangeItem(c_old, c_new, DataChangeType.Designator);
                        continue;
                    }
                    if (c_old.Designator.Equals(c_new.Designator, StringComparison.OrdinalIgnoreCase))
                        continue;

                    //ecad triggered designator changes are not detected in pcb because we get designator changing notifications from PCB
                    if (ApplicationHelper.IsMelnotroDesigner && variants &&
                        c_old.Node == GroupPath.ecadNodeName && remoteDesign.MechatronicsModelType == MechatronicsModelType.PcbBlueprint)
                    {
                        CheckPossibleReannotationForComponent(c_old, remoteDesign.BoardComponentTypes, remoteDesign, localDesign);
                        continue;
                    }

                    yield return NewChangeItem(c_old, c_new, DataChangeType.Designator);
                }
                else if (!variants)
                {
                    // For a new component, the old and new arguments are the same object, so the
                    // id and designator come from the remote component.
                    yield return NewChangeItem(c_new, c_new, DataChangeType.NewComponent);
                }
            }
        }
#endif

        /// <summary>
        /// Regroups loose components under synced copies of their component types, one copy per
        /// type Id, so that each clone points to a type holding only the given components. Type Ids
        /// are compared case-sensitively here.
        /// </summary>
        private List<BoardComponentType> PrepareUnprocessedComponentTypes(
            List<BoardComponent> components)
        {
            var componentTypes = new List<BoardComponentType>();
            foreach (var boardComponent in components)
            {
                var ctNew = componentTypes.FirstOrDefault(type => type.Id == boardComponent.ComponentType.Id);
                if (ctNew == null)
                {
                    ctNew = boardComponent.ComponentType.CreateSyncedCopy();
                    // The copy starts empty so that only the given components are added back.
                    ctNew.Components.Clear();
                    componentTypes.Add(ctNew);
                }
                //component must be in a new component type
                var boardComponentNew = (BoardComponent)boardComponent.Clone();
                boardComponentNew.ComponentType = ctNew;
                ctNew.Components.Add(boardComponentNew);
            }
            return componentTypes;
        }

        // Another version's component comparison, over another component model (device, value, pins, four-state bodies ...);
        // this version's, over the contracts' model, stand in DesignChangeDetectionService.Components.cs and .ComponentsNoCCID.cs. Left out (README).
#if OTHER_VERSION
        /// <summary>
        /// Matches components without relying on a component id being shared across designs.
        /// Designator pairs come first, then added and removed types, SPICE name changes, and then
        /// per-type body, library and appearance changes.
        /// </summary>
        private IEnumerable<DesignChangeItem> DetectComponentsChangesNoCCID(IDesignData newDesign,
            IDesignData oldDesign, IEnumerable<BoardComponentType> newComponentTypes,
            IEnumerable<BoardComponentType> oldComponentTypes,
            ServerSettingsLazyCache serverSettingsCache,
            bool variants)
        {
            // Yields nothing at all when either design has no component types.
            if (oldDesign.BoardComponentTypes == null || newDesign.BoardComponentTypes == null)
                yield break;
            var defaultComponentBodyLibrary = new HashSet<string>(serverSettingsCache.GetServerSettings().DefaultComponentBodyLibrary);
            List<BoardComponent> unmatchedNewComponents = new List<BoardComponent>(newComponentTypes.SelectMany(p => p.Components));
            List<BoardComponent> unmatchedOldComponents = new List<BoardComponent>(oldComponentTypes.SelectMany(p => p.Components));

            // The keys are new components and the values the old components they were paired with.
            // Both are taken out of the unmatched lists so they are not matched again by Id.
            var prettyCloseNewDesignatorsPairs = DetectDesignatorChange(newDesign, oldDesign, variants, out var addedComponentTypes, out var removedComponentTypes);
          
            unmatchedNewComponents = unmatchedNewComponents.Where(p => !prettyCloseNewDesignatorsPairs.ContainsKey(p)).ToList();
            unmatchedOldComponents = unmatchedOldComponents.Where(p => !prettyCloseNewDesignatorsPairs.ContainsValue(p)).ToList();

            foreach (var newComp in prettyCloseNewDesignatorsPairs.Keys)
            {
                yield return new DesignChangeItem
                {
                    ObjectDesignator = newComp.Designator,
                    ObjectType = newComp.ComponentType?.ComponentKind == BoardComponentType.ComponentKindEnum.ComponentNonPartLevel ? DataChangeObjectType.Blueprint : DataChangeObjectType.Component,
                    ChangeType = DataChangeType.Designator,
                    NewObject = newComp,
                    ComponentType = newComp.ComponentType,
                    BoardObject = prettyCloseNewDesignatorsPairs[newComp],
                    ChangeSubType = newComp.ComponentType?.ComponentKind == BoardComponentType.ComponentKindEnum.ComponentNonPartLevel ? DataChangeSubType.Blueprint : DataChangeSubType.Undefined
                };
            }

            foreach (var addedComponentType in addedComponentTypes)
            {
                yield return new DesignChangeItem
                {
                    ChangeType = DataChangeType.NewComponent,
                    ObjectType = addedComponentType.ComponentKind == BoardComponentType.ComponentKindEnum.ComponentNonPartLevel ? DataChangeObjectType.Blueprint : DataChangeObjectType.Component,
                    TrackForVariantRevert = addedComponentType.ComponentKind == BoardComponentType.ComponentKindEnum.ComponentNonPartLevel ? DataChangeType.NoAction : DataChangeType.NewComponent,
                    ObjectDesignator = addedComponentType.ComponentKind == BoardComponentType.ComponentKindEnum.ComponentNonPartLevel ? addedComponentType.Id :  addedComponentType.Components.First().Designator,
                    ComponentType = addedComponentType,
                    ChangeSubType = addedComponentType.ComponentKind == BoardComponentType.ComponentKindEnum.ComponentNonPartLevel ? DataChangeSubType.NewBlueprint : DataChangeSubType.Undefined
                };
            }

            foreach (var removedComponentType in removedComponentTypes)
            {
                yield return new DesignChangeItem
                {
                    ChangeType = DataChangeType.RemoveComponent,
                    ObjectType = removedComponentType.ComponentKind == BoardComponentType.ComponentKindEnum.ComponentNonPartLevel ? DataChangeObjectType.Blueprint : DataChangeObjectType.Component,
                    TrackForVariantRevert = removedComponentType.ComponentKind == BoardComponentType.ComponentKindEnum.ComponentNonPartLevel ? DataChangeType.NoAction : DataChangeType.RemoveComponent,
                    ObjectDesignator = removedComponentType.ComponentKind == BoardComponentType.ComponentKindEnum.ComponentNonPartLevel ? removedComponentType.Id : removedComponentType.Components.First().Designator,
                    ComponentType = removedComponentType,
                    ChangeSubType = removedComponentType.ComponentKind == BoardComponentType.ComponentKindEnum.ComponentNonPartLevel ? DataChangeSubType.RemovedBlueprint : DataChangeSubType.Undefined
                };
            }

            // Walks backwards so that removing entries from unmatchedNewComponents does not shift
            // the indices still to be visited.
            for (int i = unmatchedNewComponents.Count - 1; i >= 0; i--)
            {
                var newCompItem = unmatchedNewComponents[i];
                // The same variant rule as in DetectComponentsChanges applies: without variants,
                // only base components can match.
                var oldCompItem = unmatchedOldComponents.FirstOrDefault(a => a.Id == newCompItem.Id && (variants || string.IsNullOrEmpty(a.VariantName)));
                var newComponentType = newCompItem.ComponentType;
                if (oldCompItem == null)
                    continue;
                // Removing the matched old component prevents it from pairing with a second new
                // component that has the same Id.
                unmatchedOldComponents.Remove(oldCompItem);
                unmatchedNewComponents.Remove(newCompItem);

                if(newCompItem.PrettyCloseSpiceName != oldCompItem.PrettyCloseSpiceName)
                {
                    yield return new DesignChangeItem
                    {
                        ObjectDesignator = newCompItem.Designator,
                        ObjectType = newComponentType.ComponentKind == BoardComponentType.ComponentKindEnum.ComponentNonPartLevel ? DataChangeObjectType.Blueprint : DataChangeObjectType.Component,
                        ChangeType = DataChangeType.SpiceNameChange,
                        NewObject = newCompItem,
                        BoardObject = oldCompItem,
                        ComponentType = newComponentType,
                    };
                }
            }
            // ToDictionary throws if two old types share an Id that differs only by case.
            var oldCTypes = oldComponentTypes.ToDictionary(p => p.Id, StringComparer.OrdinalIgnoreCase);
            var newCTypesComponentOnly = newComponentTypes.Where(p => p.ComponentKind != BoardComponentType.ComponentKindEnum.ComponentNonPartLevel);
            foreach (var newCType in newCTypesComponentOnly)
            {
                if (oldCTypes.TryGetValue(newCType.Id, out var oldCType))
                {
                    if (oldCType.BodyShape != null && newCType.BodyShape != null && 
                        (designChangesPolicy.DetectComponentModelChanges || designChangesPolicy.DetectCollisionChanges))
                    {
                        // Any change in height or in any of the six imported or shared body ids
                        // counts as a 3D model change.
                        if (oldCType.BodyShape.Height != newCType.BodyShape.Height ||
                            !(oldCType.BodyShape.TopImportedId == newCType.BodyShape.TopImportedId &&
                              oldCType.BodyShape.SideImportedId == newCType.BodyShape.SideImportedId &&
                              oldCType.BodyShape.BaseImportedId == newCType.BodyShape.BaseImportedId &&
                              oldCType.BodyShape.TopSharedId == newCType.BodyShape.TopSharedId &&
                              oldCType.BodyShape.SideSharedId == newCType.BodyShape.SideSharedId &&
                              oldCType.BodyShape.BaseSharedId == newCType.BodyShape.BaseSharedId)
                        )
                        {
                            yield return new DesignChangeItem
                            {
                                ComponentType = newCType,
                                ChangeType = DataChangeType.Body,
                                ObjectType = DataChangeObjectType.Component,
                                ChangeSubType = DataChangeSubType.Model3D,
                                NewObject = newCType.BodyShape
                            };
                        }
                    }
                    if (oldCType.LibraryType == ComponentType_V2.UnknownType ||
                        newCType.LibraryType == ComponentType_V2.UnknownType ||
                        oldCType.LibraryType != newCType.LibraryType)
                    {
                        yield return new DesignChangeItem() {
                            ComponentType = newCType,
                            ChangeType = DataChangeType.LibraryTypeChange,
                            ObjectType = DataChangeObjectType.Component,
                        };
                    }

                    // Appearance changes are only checked for variant comparisons. Components
                    // already paired by designator are excluded from the check.
                    if (variants && (designChangesPolicy.DetectComponentAppearanceChanges || designChangesPolicy.DetectComponentModelChanges))
                    {
                        var minHeight = serverSettingsCache.GetServerSettings().HiddenComponentBodyHeight;
                        foreach (var change in DetectComponentAppearanceChanges(oldCType, newCType, minHeight, prettyCloseNewDesignatorsPairs.Keys.Select(p => p.Designator).ToHashSet()))
                        {
                            yield return change;
                        }
                    }
                }
                else if (newCType.ComponentKind != BoardComponentType.ComponentKindEnum.ComponentNonPartLevel)
                {
                    yield return new DesignChangeItem() {
                        ComponentType = newCType,
                        ChangeType = DataChangeType.Body,
                        ObjectType = DataChangeObjectType.Component,
                        ChangeSubType = DataChangeSubType.Model3D,
                        NewObject = newCType.BodyShape
                    };
                }
                oldCTypes.Remove(newCType.Id);
            }
        }
#endif

        /// <summary>
        /// Only the Fusion host with appearance detection enabled produces items. Components that
        /// use their own MCAD body are skipped, and so are types whose new body was removed.
        /// </summary>
        private IEnumerable<DesignChangeItem> DetectComponentAppearanceChanges(
        BoardComponentType oldComponentType,
        BoardComponentType newComponentType,
        int minHeight,
        HashSet<string> removedComponentDesignators)
        {
            if (hostingEnvironmentService.HostProduct == HostProduct.Fusion)
            {
                if (!designChangesPolicy.DetectComponentAppearanceChanges)
                    yield break;

                // If any old component uses its own MCAD body, the whole type is skipped.
                var ignore3DModelMatch = oldComponentType.Components.Any(component =>
                    component.IsMcadUsesOwn3dBody
                );
                var oldBodyShape = oldComponentType.BodyShape;
                var newBodyShape = newComponentType?.BodyShape;
                if (!ignore3DModelMatch && oldBodyShape != null)
                {
                    if (newBodyShape == null)
                    {
                        // component has body, which was removed
                        yield break;
                    }

                    foreach (var component in oldComponentType.Components
                        .Where(component => component.Component.GetIsUses3dModelFromAdLibrary())
                        .Where(component => !removedComponentDesignators.Contains(component.Designator)) 
                    )
                    {
                        foreach (var change in this.ProcessAppearanceChangesForComponent(component,
                            newBodyShape, minHeight))
                        {
                            yield return change;
                        }
                    }
                }
            }
        }

        private IEnumerable<DesignChangeItem> ProcessAppearanceChangesForComponent(BoardComponent oldComponent, ComponentBodyShape newBodyShape, int minHeight)
        {
            // The old body shape is read through the component's type, not from oldComponentType
            // directly.
            var bodyShape = oldComponent?.ComponentType?.BodyShape;

            if (bodyShape == null || newBodyShape == null)
            {
                yield break;
            }
            // minHeight is the visibility threshold. With minHeight 1, a new height of 1 on a
            // hidden body yields Visibility, and a height of 0 on a visible body yields Hidden. A
            // height equal to minHeight counts as visible.
            if (newBodyShape.Height >= minHeight && bodyShape.IsHidden)
            {
                // 3d component body from AD is hidden, but in MCAD it is not => select body visibility change (makes visible) to update (override 3d body from AD)
                var designItem = new DesignChangeItem()
                {
                    ChangeType = DataChangeType.Body,
                    ObjectType = DataChangeObjectType.Component,
                    ChangeSubType = DataChangeSubType.Visibility,
                    BoardObject = oldComponent,
                    ObjectDesignator = oldComponent.Designator,
                };
                yield return designItem;
            }
            else if (newBodyShape.Height < minHeight && !bodyShape.IsHidden)
            {
                // 3d component body from AD is not hidden, but in MCAD it is hidden => select body visibility change (makes hiden) to update (let Body from AD visible)
                var designItem = new DesignChangeItem()
                {
                    ChangeType = DataChangeType.Body,
                    ObjectType = DataChangeObjectType.Component,
                    ChangeSubType = DataChangeSubType.Hidden,
                    BoardObject = oldComponent,
                    ObjectDesignator = oldComponent.Designator,
                };
                yield return designItem;
            }
        }

        /// <summary>
        /// Logs a warning when a component of the same component type is detected as similar, i.e. was reannotated in ECAD. 
        /// </summary>
        /// <param name="oldComponent">Component to check for similarity.</param>
        /// <param name="newComponentTypes">BoardComponentTypes to check against for component similarity.</param>
        /// <param name="newDesign">Design in which we look for components</param>
        /// <param name="oldDesign">Old design</param>
        private void CheckPossibleReannotationForComponent(BoardComponent oldComponent,
            IEnumerable<BoardComponentType> newComponentTypes,
            IDesignData newDesign, IDesignData oldDesign)
        {
            // Only components of the same type, compared by Id ignoring case, are candidates for a
            // reannotation.
            var newComponentTypesFiltered = newComponentTypes?.FirstOrDefault(ct => ct.Id.Equals(oldComponent.ComponentType.Id, StringComparison.OrdinalIgnoreCase));
            if (newComponentTypesFiltered == null)
                return;
            foreach (var newComponent in newComponentTypesFiltered.Components)
            {
                // Variant copies are ignored; only base components are compared.
                if (!string.IsNullOrEmpty(newComponent.VariantName))
                    continue;
                var newZRange = newDesign.GetBoardRegionZRange(newComponent.BoardRegionName);
                var oldZRange = oldDesign.GetBoardRegionZRange(oldComponent.BoardRegionName);

                if (!PrettyCloseComponents(oldComponent, newComponent, oldZRange, newZRange,
                        out var newComponentIsOnSameSide))
                    continue;

                errorHandlingService.LogWarning(string.Format(
                    LocalizedStrings.Warning_component_0_was_reannotated_in_ECAD_from_1_to_2_,
                    oldComponent.Component.GetDisplayName(), oldComponent.Designator, newComponent.Designator));
                // Logs at most one warning, for the first close match.
                return;
            }
        }

        /// <summary>
        /// Pairs old and new holes by UniqueID first and by designator second. It reports deleted,
        /// moved, reshaped and reassociated holes, then any unpaired new holes as new.
        /// </summary>
        private IEnumerable<DesignChangeItem> DetectHolesChanges(IDesignData newDesign, IDesignData oldDesign)
        {
            // In the Melnotro host, holes tied to a component are left out on both sides.
            var holeSet =
                new HashSet<BoardHole>(hostingEnvironmentService.HostApp == HostingApplicationType.Melnotro
                    ? newDesign.Holes.Where(h => string.IsNullOrEmpty(h.AssociatedComponentDesignator))
                    : newDesign.Holes);

            var oldHoles = hostingEnvironmentService.HostApp == HostingApplicationType.Melnotro
                ? oldDesign.Holes.Where(h => string.IsNullOrEmpty(h.AssociatedComponentDesignator))
                : oldDesign.Holes;

            foreach (var oldHole in oldHoles)
            {
                BoardHole newHole = null;
                if (!string.IsNullOrEmpty(oldHole.UniqueID))
                {
                    newHole = holeSet.FirstOrDefault(h => h.UniqueID == oldHole.UniqueID);
                }
                if (newHole == null)
                {
                    newHole = holeSet.FirstOrDefault(h => h.Designator == oldHole.Designator);
                    // A designator match is rejected when both holes carry different non-empty
                    // UniqueIDs.
                    if (newHole != null && !string.IsNullOrEmpty(newHole.UniqueID) &&
                        !string.IsNullOrEmpty(oldHole.UniqueID) && oldHole.UniqueID != newHole.UniqueID)
                        newHole = null;
                    // Reached after the UniqueID lookup failed. A new hole that still has a
                    // UniqueID is reported as PlatedTypeChanged.
                    if (newHole != null && !string.IsNullOrEmpty(newHole.UniqueID))
                    {
                        // oldHole is not equal on uniqueId, since newHole contains UniqueId
                        yield return new DesignChangeItem
                        {
                            ObjectDesignator = oldHole.OriginalDesignator,
                            ObjectType = DataChangeObjectType.Through_Hole,
                            AssociatedComponentDesignator = oldHole.AssociatedComponentDesignator,
                            BoardObject = oldHole,
                            NewObject = newHole,
                            OldObject = oldHole,
                            ChangeType = DataChangeType.PlatedTypeChanged,
                            UniqueID = newHole.UniqueID,
                        };
                    }
                }

                if (newHole == null)
                {
                    yield return new DesignChangeItem
                    {
                        ObjectDesignator = oldHole.OriginalDesignator,
                        ObjectType = DataChangeObjectType.Through_Hole,
                        AssociatedComponentDesignator = oldHole.AssociatedComponentDesignator,
                        BoardObject = oldHole,
                        ChangeType = DataChangeType.Deleted,
                        UniqueID = oldHole.UniqueID
                    };
                    continue;
                }
                // Removing the match keeps a new hole from being paired twice and leaves only
                // unmatched holes in the set for the New items.
                holeSet.Remove(newHole);

                if (oldHole.AssociatedComponentDesignator != newHole.AssociatedComponentDesignator)
                {
                    yield return new DesignChangeItem
                    {
                        ObjectDesignator = oldHole.OriginalDesignator,
                        ObjectType = DataChangeObjectType.Through_Hole,
                        BoardObject = oldHole,
                        AssociatedComponentDesignator = oldHole.AssociatedComponentDesignator,
                        ChangeType = DataChangeType.PlatedTypeChanged,
                        UniqueID = oldHole.UniqueID,
                        NewObject = newHole
                    };
                }
                if (!ChangeDetectionHelper.AreHolesPlacementEqual(newHole, oldHole))
                {
                    yield return new DesignChangeItem()
                    {
                        ObjectDesignator = oldHole.OriginalDesignator,
                        ObjectType = DataChangeObjectType.Through_Hole,
                        BoardObject = oldHole,
                        AssociatedComponentDesignator = oldHole.AssociatedComponentDesignator,
                        ChangeType = DataChangeType.Move,
                        UniqueID = oldHole.UniqueID,
                    };
                }

                // NeedUpdate on the old hole forces a shape change item even when the shapes are
                // equal.
                if (newHole.IsPlated != oldHole.IsPlated || oldHole.NeedUpdate ||
                    !ChangeDetectionHelper.AreHolesShapeEqual(newHole, oldHole))
                {
                    yield return new DesignChangeItem
                    {
                        ObjectDesignator = oldHole.OriginalDesignator,
                        ObjectType = DataChangeObjectType.Through_Hole,
                        AssociatedComponentDesignator = oldHole.AssociatedComponentDesignator,
                        BoardObject = oldHole,
                        ChangeType = DataChangeType.ShapeChanged,
                        UniqueID = oldHole.UniqueID
                    };
                }
            }
            // Whatever remains in holeSet was never matched to an old hole, so it is reported as
            // new.
            foreach (var changeItem in holeSet.Select(hole => new DesignChangeItem
                     {
                         ObjectDesignator = hole.OriginalDesignator,
                         ObjectType = DataChangeObjectType.Through_Hole,
                         BoardObject = hole,
                         AssociatedComponentDesignator = hole.AssociatedComponentDesignator,
                         ChangeType = DataChangeType.New,
                         UniqueID = hole.UniqueID
                     }))
            {
                yield return changeItem;
            }
        }
    }
}
