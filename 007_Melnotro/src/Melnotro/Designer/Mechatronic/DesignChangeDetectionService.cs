/*
 * Compares an incoming design with the local one and turns their differences into view models for
 * display. The public entry point runs a fixed series of detectors: board outline, current
 * variant, components, component variants, holes, cutouts, board area, component type properties,
 * layer set, origin and copper. It appends their items to one list, validates each item, attaches
 * suggested designators and builds the view models. Which detectors run depends on the host
 * application, the host product, the change policy, product flags and whether either design is
 * multi-region. The helpers at the end compare component placements with matrix tolerances and
 * measure the distance between components.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Design.Board;
using Melnotro.Designer.Mechatronic.Contracts.Design.Changes;
using Melnotro.Designer.Mechatronic.Contracts.Design.Variants;
using Melnotro.Designer.Mechatronic.Contracts.Matchers;
using Melnotro.Designer.Mechatronic.Contracts.Response;
using Melnotro.Designer.Mechatronic.Contracts.Settings;
using Melnotro.Designer.Mechatronic.Contracts.Settings.Caching;
using Melnotro.Designer.Mechatronic.Contracts.Utilities;
using Melnotro.Designer.Mechatronic.Contracts.Utilities.Delegates;
using Melnotro.Designer.Mechatronic.Properties;
using LinearAlgebra.Matricies;

namespace Melnotro.Designer.Mechatronic
{
    [Export(typeof(IDesignChangeDetectionService))]
    internal partial class DesignChangeDetectionService : IDesignChangeDetectionService
    {
        /// <summary>
        /// Translation tolerance passed to both the matrix and the placement comparisons in the
        /// PrettyClose methods.
        /// </summary>
        private const int MatrixEpsilonInt   = 5000;
        private const double MatrixEpsilonAngle = 0.5;
        /// <summary>
        /// Tolerance for the rotation part of the transformation matrix comparisons.
        /// </summary>
        private const double RotationMatrixEpsilon = 0.005;
        private const string ComponentDesignatorSeparator = "; "; 

        #region [Imports]
        /// <summary>
        /// The imported services are filled in by MEF composition through the Export on this class,
        /// so they stay null until the container has composed the instance.
        /// </summary>
        [Import] 
        IBoardGeometryService boardGeometryService;
        [Import] 
        IDesignChangesPolicy designChangesPolicy;
        [Import] 
        IDesignShapeService designShapeService;
        [Import] 
        IUiService uiService;
        [Import] 
        IHostingEnvironmentService hostingEnvironmentService;
        [Import] 
        IBoardDesignService boardDesignService;
        #endregion [Imports]

        #region [Data]
        [Import]
        IProductSpecificFlags productSpecificFlagsService;

        [Import]
        IErrorHandlingService errorHandlingService;

        [Import]
        IMeasurementUnitsService measurementUnitsService;

        [Import]
        IServerConnectionService serverConnectionService;
        #endregion [Data]

        /// <summary>
        /// Looks up the board region named by the component in the new design. If the region is
        /// found, acceptOverride is set to that region's IsFlex value, which may turn it false. The
        /// message override is written only when the region is flex. If the component is null or no
        /// region matches, both ref values keep what the caller passed in.
        /// </summary>
        private static void CheckComponentOnFlexOverride(IDesignData newDesign, ref bool acceptOverride, ref string messageOverrite, BoardComponent comp, string message)
        {
            // A null or unmatched BoardRegionName makes FirstOrDefault return a default pair whose
            // Value is null, so the check below is skipped.
            if (comp == null) return;

            //comp.BoardRegionName is null in some cases, but it's not a flex component for sure
            BoardRegion foundResult = newDesign.BoardRegions?.FirstOrDefault(r => r.Key.Equals(comp.BoardRegionName)).Value;
            if (foundResult != null)
            {
                acceptOverride = foundResult.IsFlex;
                if (acceptOverride)
                {
                    messageOverrite = message;
                }
            }
        }

        /// <summary>
        /// Writes both outlines as SVG, tagged "shapeNew" and "shapeOld". Only the old design's
        /// outline is checked for null, and both outlines are cast to GeometricShape.
        /// </summary>
        private void SaveSvgFileForDesignes(IDesignData newDesign, IDesignData oldDesign, string svgFileNew, string svgFileOld)
        {
            if (oldDesign.BoardOutline != null)
            {
                var newSvgContent = ((GeometricShape)newDesign.BoardOutline).GetShapeSVGContent(newDesign, boardGeometryService, "shapeNew", measurementUnitsService);
                File.WriteAllText(svgFileNew, newSvgContent);
                var oldSvgContent = ((GeometricShape)oldDesign.BoardOutline).GetShapeSVGContent(oldDesign, boardGeometryService, "shapeOld", measurementUnitsService);
                File.WriteAllText(svgFileOld, oldSvgContent);
            }
        }

        #region [Public Functions]
        /// <summary>
        /// Convenience overload that passes no change detection context. With no context, no
        /// current-variant change is reported and MakeViewModel gets false for advanced history.
        /// </summary>
        public List<DesignChangeItemsViewModel> DetectDesignChanges(IDesignData newDesign, IDesignData oldDesign, ServerSettingsLazyCache serverSettingsCache)
        {
            return DetectDesignChanges(newDesign, oldDesign, serverSettingsCache, null);
        }

        
        /// <summary>
        /// Each detector appends to changeItems in the order it is called. Validation and
        /// designator suggestion then run over the whole list before it is handed to MakeViewModel.
        /// </summary>
        public List<DesignChangeItemsViewModel> DetectDesignChanges(IDesignData newDesign, IDesignData oldDesign, ServerSettingsLazyCache serverSettingsCache, ChangeDetectionContext changeDetectionContext)
        {
            using (new ScopesLogger(errorHandlingService, false))
            {
                // The settings logging runs as fire-and-forget on the thread pool, so it does not
                // delay detection. Its output may interleave with the detection work.
                _ = Task.Run(() =>
                {
                    // On MCAD hosts the task logs recognition, native-model and naming settings
                    // and then returns, so the ECAD-side recognition message below is written only
                    // for other hosts.
                    if (hostingEnvironmentService.HostApp == HostingApplicationType.Mcad)
                    {
                        if (serverSettingsCache.EnableComponentsRecognition)
                        {
                            errorHandlingService.Logger.Info($"Component recognition {serverSettingsCache.ComponentRecognitionType}, {serverSettingsCache.MCompanyComponentId}.");
                        }
                        if (serverSettingsCache.UseNativeMCADModels)
                        {
                            errorHandlingService.Logger.Info($"Using native models ({nameof(serverSettingsCache.UseNativeMCADModels)}) is enabled, property name - {serverSettingsCache.DMSComponentName}.");
                        }
                        else
                        {
                            errorHandlingService.Logger.Info("Using native models (UseNativeMCADModels) is disabled.");
                        }
                        errorHandlingService.Logger.Info($"Server setting {nameof(serverSettingsCache.ComponentModelNamingType)} value is set to '{serverSettingsCache.ComponentModelNamingType}'");
                        errorHandlingService.Logger.Info($"Server setting {nameof(serverSettingsCache.ComponentModelNamingCustomPropertyName)} value is set to '{serverSettingsCache.ComponentModelNamingCustomPropertyName}'");
                        return;
                    }
                    if (serverSettingsCache.EnableComponentsRecognition)
                    {
                        errorHandlingService.Logger.Info("Component recognition by " + serverSettingsCache.ECompanyComponentId + ".");
                    }
                });

                // A missing old design produces a user warning and a null result instead of an
                // empty list. No other step runs in that case.
                if (oldDesign == null)
                {
                    uiService.ShowWarning("No design with board present.", string.Empty);
                    return null;
                }
                // In PCB, two multi-region designs built in different rigid-flex model versions
                // cannot be compared. For example, a local 1.0 design against an incoming 2.0
                // design throws with both modes named in the message.
                if (hostingEnvironmentService.HostProduct == HostProduct.Pcb && MultiRegionUtilities.IsMultiRegion(oldDesign) && MultiRegionUtilities.IsMultiRegion(newDesign) && oldDesign.IsRf20Model() != newDesign.IsRf20Model())
                {
                    string oldModelType = oldDesign.IsRf20Model() ? "2.0" : "1.0";
                    string newModelType = newDesign.IsRf20Model() ? "2.0" : "1.0";
                    throw new InformationMessageException($"Cannot detect design changes: local design is built in Rigid-flex {oldModelType} mode, while incoming design is {newModelType} mode");
                }

                var changeItems = new List<DesignChangeItem>();

                // The design counts as multi-region if either side is, which selects the
                // multi-region outline detector and changes the copper settings below.
                var isMultiRegion = MultiRegionUtilities.IsMultiRegion(oldDesign) || MultiRegionUtilities.IsMultiRegion(newDesign);

                var boardOutlinesChangeResult = isMultiRegion ? DetectMultiRegionBoardOutlineChanges(newDesign, oldDesign) : DetectBoardOutlineChanges(newDesign, oldDesign);
                if (boardOutlinesChangeResult != null)
                {
                    changeItems.AddRange(boardOutlinesChangeResult);
                }

                // Only MCAD hosts check whether the currently selected variant should change. The
                // detector yields nothing when no context is given.
                if (hostingEnvironmentService.HostApp == HostingApplicationType.Mcad)
                {
                    var currentBoardVariantChanges = DetectCurrentBoardVariantChanges(oldDesign, changeDetectionContext);
                    changeItems.AddRange(currentBoardVariantChanges);
                }
                // The false flag and null grouping arguments give the plain component comparison.
                // The variant pass further down repeats it with the flag set to true.
                var subresult = DetectComponentsChanges(newDesign, oldDesign, null, null, serverSettingsCache, false, changeDetectionContext).ToList();
                changeItems.AddRange(subresult);

                if (productSpecificFlagsService[PSF.HasVariants])
                {
                    var componentVariantChanges = DetectComponentVariantChanges(newDesign, oldDesign, serverSettingsCache);
                    changeItems.AddRange(componentVariantChanges);
                }

                // Hole changes are detected only when the old design does not carry the
                // DetectMixedPlatedUnitedHolesDifference collaboration flag.
                if ((oldDesign.CollaborationFlags & BoardCollaborationFlags.DetectMixedPlatedUnitedHolesDifference) == 0) 
                {
                    var holesChangesResult = DetectHolesChanges(newDesign, oldDesign);
                    changeItems.AddRange(holesChangesResult);
                }
                
                var cutoutsChangesResult = DetectCutoutsChanges(newDesign, oldDesign);
                changeItems.AddRange(cutoutsChangesResult);

                var boardAreaChanges = DetectBoardAreaChanges(newDesign, oldDesign);
                changeItems.AddRange(boardAreaChanges);

                if (designChangesPolicy.DetectComponentTypePropertiesChanges)
                {
                    var componetTypePropertyChangesResult = DetectComponentTypePropertiesChanges(newDesign, oldDesign, serverSettingsCache);

                    changeItems.AddRange(componetTypePropertyChangesResult);
                }

                var layerSetChanges = DetectLayerSetChanges(newDesign, oldDesign);
                changeItems.AddRange(layerSetChanges);

                var originChange = DetectOriginChanges(newDesign, oldDesign);
                if (originChange != null)
                {
                    changeItems.Add(originChange);
                }

                // Copper is compared for single-region designs on any host except ECAD, and for
                // multi-region designs only when the host product is MCAD or PCB.
                if ((!isMultiRegion && hostingEnvironmentService.HostApp != HostingApplicationType.Ecad)
                    ||
                    (
                        isMultiRegion &&
                        (hostingEnvironmentService.HostProduct == HostProduct.Mcad ||
                         hostingEnvironmentService.HostProduct == HostProduct.Pcb)
                    )
                    )
                {
                    // In multi-region mode all copper is compared and vias are not tracked
                    // separately. allCopper is also true when the policy turns copper detection
                    // off. holesOnOuter applies only to PCB multi-region designs that are not
                    // rigid-flex 2.0.
                    var allCopper = !designChangesPolicy.DetectCopperChanges || isMultiRegion;
                    var allVias = designChangesPolicy.DetectViasChanges && !isMultiRegion;
                    var holesOnOuter = isMultiRegion && !newDesign.IsRf20Model() && hostingEnvironmentService.HostProduct == HostProduct.Pcb;
                    var copperChangeItems = DetectCopperChanges(newDesign, oldDesign, allCopper, allVias, holesOnOuter);
                    changeItems.AddRange(copperChangeItems);
                }

                // Validation runs on the full list, so warnings and acceptance checks also cover
                // board, hole and copper items, not only components.
                ValidateChanges(changeItems, newDesign, oldDesign, serverSettingsCache);

                // Suggested designators are attached to the component objects in place before the
                // view models are built, so MakeViewModel sees them.
                SetNewComponentsDesignators(oldDesign, changeItems, serverSettingsCache);
                var result = MakeViewModel(changeItems.ToArray(), serverSettingsCache, changeDetectionContext?.DoesVaultSupportMcadAdvancedHistory ?? false);

                return result;
            }
        }

        /// <summary>
        /// Returns a single Modify item for the board origin, or null. It is skipped on ECAD hosts
        /// and when the policy disables origin detection.
        /// </summary>
        private DesignChangeItem DetectOriginChanges(IDesignData newDesign, IDesignData oldDesign)
        {
            if (hostingEnvironmentService.HostApp == HostingApplicationType.Ecad || !designChangesPolicy.DetectBoardOriginChange)
            {
                return null;
            }
            // An origin change is reported only when exactly one of the two designs is
            // multi-region. If both or neither are, the method returns null.
            if (MultiRegionUtilities.IsMultiRegion(oldDesign) == MultiRegionUtilities.IsMultiRegion(newDesign))
            {
                return null;
            }
            // A change is reported when the new design gains an offset the old one lacked, or when
            // the new offset is more than 20 from the old one. The item carries the BoardOrigin
            // objects rather than the offsets that were compared.
            if (
                (oldDesign.BoardOffsetMcadToEcadOrigin == BoardPoint.NoPoint && newDesign.BoardOffsetMcadToEcadOrigin != BoardPoint.NoPoint) ||
                (newDesign.BoardOffsetMcadToEcadOrigin != BoardPoint.NoPoint && !newDesign.BoardOffsetMcadToEcadOrigin.IsCloseTo(oldDesign.BoardOffsetMcadToEcadOrigin, 20)))
            {
                return new DesignChangeItem
                {
                    ObjectType = DataChangeObjectType.BoardOrigin,
                    NewObject = newDesign.BoardOrigin,
                    OldObject = oldDesign.BoardOrigin,
                    ChangeType = DataChangeType.Modify,
                    ObjectDesignator = "Board Origin"
                };
            }
            return null;
        }
      
        /// <summary>
        /// Written as an iterator, so nothing runs until AddRange enumerates it. A VariantSelected
        /// item is yielded only when an update is requested and the old design's variant id differs
        /// from the context's.
        /// </summary>
        private IEnumerable<DesignChangeItem> DetectCurrentBoardVariantChanges(IDesignData oldDesign, ChangeDetectionContext context)
        {
            if (context == null || context?.UpdateCurrentVariant == false)
            {
                yield break;
            }
            if (oldDesign?.DesignVariantId != context.VariantUniqueId)
            {
                yield return new DesignChangeItem { VariantName = context.VariantName, UniqueID = context.VariantUniqueId, ChangeType = DataChangeType.VariantSelected };
            }
        }
        /// <summary>
        /// Each item is first checked for a missing board region, which only logs a warning, and
        /// then passed to CheckAcceptable with both designs and the settings.
        /// </summary>
        private void ValidateChanges(IEnumerable<DesignChangeItem> changeItems, IDesignData newDesign, IDesignData oldDesign, ServerSettingsLazyCache serverSettingsCache)
        {
            foreach (var change in changeItems)
            {
                ValidateIsComponentBoardRegionDefined(change, newDesign);
                CheckAcceptable(change, newDesign, oldDesign, serverSettingsCache);
            }
        }

        /// <summary>
        /// Applies only on MCAD hosts, to multi-region new designs and to component or constraint
        /// items. Any other case returns without logging.
        /// </summary>
        private void ValidateIsComponentBoardRegionDefined(DesignChangeItem change, IDesignData newDesign)
        {
            if (hostingEnvironmentService.HostApp != HostingApplicationType.Mcad)
                return;
            if (!MultiRegionUtilities.IsMultiRegion(newDesign))
                return;

            if (change.ObjectType != DataChangeObjectType.Component && change.ObjectType != DataChangeObjectType.Constraint)
                return;

            // For removed items the component comes from BoardObject. For added items it comes
            // from NewObject, and the display name comes from BoardObject. Items of any other
            // change type leave baseComponent null and stop here.
            BoardComponent baseComponent = null;
            if (change.ChangeType == DataChangeType.Removed)
            {
                baseComponent = change.BoardObject as BoardComponent;
            }

            string componentName = null;
            if (change.ChangeType == DataChangeType.Added)
            {
                baseComponent = change.NewObject as BoardComponent;
                if (change.BoardObject is BoardComponent bc)
                {
                    componentName = bc.GetFormattedComponentName(hostingEnvironmentService.HostApp);
                }
            }

            if (baseComponent == null)
                return;

            // Free 3D bodies and components that already name a board region need no warning.
            if (baseComponent.IsFree3DBody)
            {
                return;
            }

            if (!string.IsNullOrEmpty(baseComponent.BoardRegionName))
            {
                return;
            }

            // The designator is the fallback name when no formatted name is available, for example
            // when BoardObject is not a BoardComponent.
            if (string.IsNullOrEmpty(componentName))
            {
                componentName = baseComponent.Designator;
            }

            errorHandlingService.LogWarning(string.Format(LocalizedStrings.Unable_determine_location__0_because_outside_board, componentName));
        }

        /// <summary>
        /// Gives pending components a suggested designator taken from server data for their CCID.
        /// Each suggestion is skipped if its designator already exists in the old design.
        /// </summary>
        private void SetNewComponentsDesignators(IDesignData oldDesign, List<DesignChangeItem> changeItems, ServerSettingsLazyCache serverSettingsCache)
        {
            // Only BoardComponent objects from Removed items whose type has a CCID are considered,
            // and duplicates are dropped.
            var addedComponents = changeItems.Where(ch => ch.ChangeType == DataChangeType.Removed).Select(ch => ch.BoardObject).OfType<BoardComponent>().Where(bc => bc.ComponentType.HasCCID).Distinct().ToArray();
            if (!addedComponents.Any())
            {
                return; //avoid some unnecessary work
            }

            // All distinct CCIDs are requested in one call, together with the configured company
            // component id from the settings.
            var componentInfosByCCIDs = boardDesignService.GetComponentInfosByCCIDs(addedComponents
                                                                                            .Select(c => c.ComponentType.CompanyComponentId)
                                                                                            .Distinct(), serverSettingsCache.CompanyComponentId);

            if (componentInfosByCCIDs == null || !componentInfosByCCIDs.Any())
            {
                return;
            }

            var oldDesignators = new HashSet<string>(oldDesign.ComponentTypes.SelectMany(ct => ct.Components)
                                                     .Select(c => c.Designator));

            // Suggestions are taken from the front of each CCID's list and removed as they go, so
            // components with the same CCID draw from a shared, shrinking list. Suppose R1 and R2
            // share a CCID with suggestions [R5, R6] and R5 is free in the old design. R1 takes R5
            // and R2 gets R6, unless R6 is an old designator, in which case R2 gets nothing.
            foreach (var component in addedComponents)
            {
                if (component.SuggestedInfo == null && componentInfosByCCIDs.TryGetValue(component.ComponentType.CompanyComponentId, out var componentInfos))
                {
                    while (componentInfos.Any())
                    {
                        var suggestedInfo = componentInfos[0];
                        componentInfos.RemoveAt(0);
                        if (!oldDesignators.Contains(suggestedInfo.Designator))
                        {
                            // If another pending component already carries the free designator,
                            // that component gets the suggestion instead. The current component
                            // then stops looking and stays without one.
                            var theOtherComponentWithTheSameDesignator = addedComponents
                                                                     .Where(c => c.SuggestedInfo == null && c.Designator.Equals(suggestedInfo.Designator))
                                                                     .FirstOrDefault();
                            if (theOtherComponentWithTheSameDesignator != null) 
                            {
                                theOtherComponentWithTheSameDesignator.SuggestedInfo = suggestedInfo;
                                break; 
                            }
                            
                            component.SuggestedInfo = suggestedInfo;
                            break;
                        }
                    }
                }
            }
        }

        #endregion [Public Functions]

        #region [Private Methods]       
       
        private IEnumerable<DesignChangeItem> DetectComponentVariantChanges(IDesignData newDesign, IDesignData oldDesign, ServerSettingsLazyCache serverSettingsCache)
        {
            // If neither design has variants, nothing is returned. Otherwise components are
            // compared again with variants set, so parts present on only one side are not
            // reported a second time.
            if (newDesign.Variants == null && oldDesign.Variants == null)
            {
                yield break;
            }

            // The true flag selects the variant-aware comparison. No context is passed, so this
            // pass does not depend on the caller's variant settings.
            foreach (var change in DetectComponentsChanges(newDesign, oldDesign, null, null, serverSettingsCache, true, null))
            {
                yield return change;
            }
        }

        /// <summary>
        /// Builds a map from the recognition key of each type to all its components. Types with the
        /// same key are merged and types with an empty key are dropped. For example, types A ("X",
        /// 2 parts), B ("X", 1 part) and C ("") give {"X": 3 parts}.
        /// </summary>
        private Dictionary<string, List<BoardComponent>> GroupByCCID(IEnumerable<BoardComponentType> componentTypes, string additionalPropertyNameForGrouping = null)
        {
            var result = new Dictionary<string, List<BoardComponent>>();
            foreach (var item in componentTypes)
            {
                var ccid = item.GetComponentRecognitionParameterValue(additionalPropertyNameForGrouping);
                if (string.IsNullOrEmpty(ccid))
                    continue;
                if (!result.ContainsKey(ccid))
                    result[ccid] = new List<BoardComponent>();
                result[ccid].AddRange(item.Components);
            }

            return result;
        }

        /// <summary>
        /// Every host other than ECAD compares model transformations. ECAD compares board
        /// placements using only the remote design's Z range.
        /// </summary>
        private bool PrettyCloseComponents(BoardComponent local, BoardComponent remote, BoardZRange localBoardZRange, BoardZRange remoteBoardZRange, out bool onlyZTranslateDiffers)
        {
            if (hostingEnvironmentService.HostApp != HostingApplicationType.Ecad)
            {
                return PrettyCloseMCAD(local, remote, localBoardZRange, remoteBoardZRange, out onlyZTranslateDiffers);
            }

            return PrettyCloseECAD(local, remote, remoteBoardZRange, out onlyZTranslateDiffers);
        }

        /// <summary>
        /// onlyZTranslateDiffers can turn true only on the free-3D-body path. The location-only
        /// path and the placement path leave it false.
        /// </summary>
        private bool PrettyCloseECAD(BoardComponent local, BoardComponent remote, BoardZRange mcadBoardZRange, out bool onlyZTranslateDiffers)
        {
            onlyZTranslateDiffers = false;
            // Without a model transform on the remote component, only locations are compared, with
            // a tolerance of 10.
            if (remote.ModelInComponentTransform == null)
            {
                return MathUtilities.AreClose(remote.Location, local.Location, 10);
            }
            var remoteTransformationMatrix = remote.GetInnerBodyTransformationOnBoard(mcadBoardZRange, errorHandlingService);
            if (local.IsFree3DBody)
            {
                var localTransformationMatrix = local.GetInnerBodyTransformationOnBoard(mcadBoardZRange, errorHandlingService);
                return MathUtilities.AreTransformationMatricesEqual(localTransformationMatrix, remoteTransformationMatrix, MatrixEpsilonInt, RotationMatrixEpsilon, out onlyZTranslateDiffers);
            }
            var localBoardTransformation = boardGeometryService.GetBoardComponentPlacementData(local);
            // A local component with no model transform is treated as having the 4x4 identity
            // transform.
            var localTransform = local.ModelInComponentTransform != null ? local.ModelInComponentTransform.TransformationMatrix : DoubleMatrix.Identity(4);
            // The Z range is narrowed by the component's deepening on its placement side. With
            // ZTop 1.6, ZBottom 0 and deepening 0.2, a top component gets (1.4, 0) and a bottom
            // component gets (1.6, 0.2).
            var mcadBodyTransformationOnBoard = local.Placement == BoardComponentPlacement.Top ? new BoardZRange(mcadBoardZRange.ZTop - local.Deepening, mcadBoardZRange.ZBottom) : new BoardZRange(mcadBoardZRange.ZTop, mcadBoardZRange.ZBottom + local.Deepening);
            // The overload that also takes the local model transform is used when MCAD uses its
            // own body or the ECAD provides a raw 3D model.
            var remoteBoardTransformation = (remote.IsMcadUsesOwn3dBody
                                             || (local.ComponentType?.BodyShape?.ModelData?.IsEcadProvidesRaw3dModel == true))
                                                ? boardGeometryService.CalculateBoardComponentPlacementData(remoteTransformationMatrix, localTransform, mcadBodyTransformationOnBoard, errorHandlingService, local.Designator)
                                                : boardGeometryService.CalculateBoardComponentPlacementData(remoteTransformationMatrix, mcadBodyTransformationOnBoard, errorHandlingService, local.Designator);

            return boardGeometryService.AreBoardComponentPlacementsEqual(localBoardTransformation, remoteBoardTransformation, MatrixEpsilonInt, 0.01);
        }

        /// <summary>
        /// The local side always uses its inner body transformation. The remote side uses its inner
        /// body when the local component uses its own 3D body or the remote model is raw, and its
        /// whole-component transformation otherwise.
        /// </summary>
        private bool PrettyCloseMCAD(BoardComponent local, BoardComponent remote, BoardZRange localBoardZRange, BoardZRange remoteBoardZRange, out bool onlyZTranslateDiffers)
        {
            var localModelTransformation = local.GetInnerBodyTransformationOnBoard(localBoardZRange, errorHandlingService);
            var remoteModelTransformation = (local.IsMcadUsesOwn3dBody
                                             || (remote.ComponentType?.BodyShape?.ModelData?.IsEcadProvidesRaw3dModel == true))
                                                ? remote.GetInnerBodyTransformationOnBoard(remoteBoardZRange, errorHandlingService)
                                                : remote.GetComponentTransformationOnBoard(remoteBoardZRange);
            return MathUtilities.AreTransformationMatricesEqual(localModelTransformation, remoteModelTransformation, MatrixEpsilonInt, RotationMatrixEpsilon, out onlyZTranslateDiffers);
        }

        /// <summary>
        /// Returns the Manhattan distance between the two placement locations. Components with
        /// equal designators get -1 instead of a distance. For example, (0,0,0) and (3,-4,1) give
        /// 3+4+1 = 8.
        /// </summary>
        private double ComponentsDistance(BoardComponent a, BoardComponent b)
        {
            // Designators are compared with Equals, which is case-sensitive and throws if a's
            // designator is null.
            if (a.Designator.Equals(b.Designator))
            {
                return -1d;
            }

            var placementDataA = boardGeometryService.GetBoardObjectPlacementData(a);
            var placementDataB = boardGeometryService.GetBoardObjectPlacementData(b);
            return  Math.Abs(placementDataA.Location.X - placementDataB.Location.X) +
                    Math.Abs(placementDataA.Location.Y - placementDataB.Location.Y) +
                    Math.Abs(placementDataA.Location.Z - placementDataB.Location.Z);
        }

        #endregion [Private Methods]
    }
}
