/*
 * Places schematic components, either interactively following the cursor or parametrically from a
 * parameter string, and edits an existing component's location. DoPlaceObjectAsync stores the
 * caller's parameter string in a field while the base placement runs, so SubcircuitsCount,
 * GetParameters and GetSubcircuitModeEnabled can read the vault, item and revision GUIDs from it.
 * RunPlacementProcessesAsync snaps the component to the cursor, reports the elapsed placement time
 * and then runs the placement command. In modal mode it applies defaults at once. Otherwise it
 * defers, handing a reference-counted command wrapper to ComponentPlacementState callbacks that
 * finish the job later. PlaceParametricallyAsync reloads the component from its library while
 * keeping its identity, location, orientation and part fields.
 */
using System;
using System.Threading.Tasks;
using Melnotro.Dxp.Classes;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Edp.Interfaces.SchematicInterfaces;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Base.WrapperInterfaces;
using Melnotro.Sch.Commands.Extensions;
using Melnotro.Sch.Commands.Framework;
using Melnotro.Sch.Commands.Interactive.Utils;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.EngineObjects.Constants;
using Melnotro.Sch.DataModel.EngineObjects.Utils.HotSpot;
using DXP;
using RT_ComponentConfigurator;
using RT_PerformanceAnalytics;
using RT_ProductFeatureInterfaces;
using Rt_Schematic;
using RT_CommandManager;
using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.Commands.Editors
{
    /// <summary>
    /// Editor for placing components
    /// </summary>
    public class EditorSchComponent : EditorGraphicalObject, ISubcircuitModeEnabledAndParameters
    {
        /// <summary>
        /// Attribute mask passed to VFS_FindFirst when checking that a library file exists.
        /// </summary>
        private const int FaAnyFile = 511;

        /// <summary>
        /// Caller's placement parameter string; it holds a value only while DoPlaceObjectAsync is
        /// awaiting the base placement and is reset to empty afterward.
        /// </summary>
        private string parameters;

        /// <summary>
        /// True when the parameters name a vault item with at least one matching subcircuit; with
        /// no usable parameters or with the feature off the count is 0 and this is false.
        /// </summary>
        public bool GetSubcircuitModeEnabled() => SubcircuitsCount() > 0;

        public string GetParameters() => parameters;

        /// <summary>
        /// Adds a configurator name if the component needs one, then resets its configurable
        /// parameters through that configurator. With no configurator manager registered, or no
        /// configurator under that name, only the naming step takes effect.
        /// </summary>
        private void SetToDefaultConfigurableComponentParameters(ISchComponent schComponent)
        {
            schComponent.AddConfiguratorNameIfNecessary();
            var configuratorManager = IoCProvider.ResolveOptional<IConfiguratorManager>();
            if (configuratorManager == null)
            {
                return;
            }

            var configurator = configuratorManager.GetConfigurator(schComponent.GetState_ConfiguratorName());
            configurator?.SetConfigurationParametersToDefault((Rt_Schematic.ISch_Component)schComponent);
        }

        /// <summary>
        /// Returns 0 unless smart component placement is enabled and the parameter string carries
        /// non-empty VaultGUID, ItemGUID and RevisionGUID values; a missing key and an empty value
        /// are treated alike.
        /// </summary>
        private int SubcircuitsCount()
        {
            if (!IoCProvider.Resolve<ISchematicFeatures>().EnableSmartComponentPlacement())
            {
                return 0;
            }

            var parametersDictionary = ParameterUtils.ParseParametersStateString(parameters);
            if (!parametersDictionary.TryGetValue("VaultGUID", out var vaultGuid) || vaultGuid == string.Empty)
            {
                return 0;
            }

            if (!parametersDictionary.TryGetValue("ItemGUID", out var itemGuid) || itemGuid == string.Empty)
            {
                return 0;
            }

            if (!parametersDictionary.TryGetValue("RevisionGUID", out var revisionGuid) || revisionGuid == string.Empty)
            {
                return 0;
            }

            return GetSubcircuitsCount(vaultGuid, itemGuid, revisionGuid);
        }

        /// <summary>
        /// Asks the subcircuit manager for the count for one vault item revision; any empty GUID
        /// yields 0 without a query.
        /// </summary>
        private int GetSubcircuitsCount(string vaultGuid, string itemGuid, string revisionGuid)
        {
            if (vaultGuid == string.Empty || itemGuid == string.Empty || revisionGuid == string.Empty)
            {
                return 0;
            }

            return IoCProvider.Resolve<ISchematicUtils>().SubcircuitManager().GetSubcircuitsCount(vaultGuid, itemGuid, revisionGuid);
        }

        /// <summary>
        /// After the base registration, strips the primitives of inactive parts when multipart
        /// optimization is on; the null-conditional cast leaves non-component objects alone.
        /// </summary>
        protected override void BeforeRegisterInContainer(IGraphicalObject graphicalObject)
        {
            base.BeforeRegisterInContainer(graphicalObject);
            if (IoCProvider.Resolve<ISchematicFeatures>().OptimizeMultipartComponents())
            {
                (graphicalObject as ISchComponent)?.DeleteInactivePartPrimitives();
            }
        }

        /// <summary>
        /// Carries what the deferred placement callbacks need after RunPlacementProcessesAsync has
        /// returned: the editor whose PlacementResult they set, the component, and a reference to
        /// the command wrapper that each callback releases.
        /// </summary>
        private sealed class ComponentPlacementState
        {
            public RefCountedDisposable<ComWrapperExt<IProcessGraphicallyEditComponentPlacementCmd>> refCountedCmd;

            public EditorSchComponent editor;

            public ISchComponent component;

            /// <summary>
            /// Success path: releases the callback's command reference, records pcOk, then applies
            /// the same defaults as a modal success.
            /// </summary>
            internal void OnPlaced()
            {
                refCountedCmd.Dispose();
                editor.PlacementResult = TPlacementResult.pcOk;
                ApplyPlacementDefaults();
            }

            /// <summary>
            /// Cancel path: releases the reference and records pcError without touching the
            /// component.
            /// </summary>
            internal void OnCancelled()
            {
                refCountedCmd.Dispose();
                editor.PlacementResult = TPlacementResult.pcError;
            }

            /// <summary>
            /// Resets configurable parameters, clears the sheet part file name and puts the
            /// parameters at their default offsets.
            /// </summary>
            internal void ApplyPlacementDefaults()
            {
                editor.SetToDefaultConfigurableComponentParameters(component);
                component.SetState_SheetPartFileName(string.Empty);
                component.OffsetParameters_Default();
            }
        }

        /// <summary>
        /// Requires a component and a parameter string containing Location; otherwise returns false
        /// and changes nothing.
        /// </summary>
        protected override async Task<bool> PlaceParametricallyAsync(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view, string parameters)
        {
            var component = graphicalObject as ISchComponent;
            if (component == null)
            {
                return false;
            }

            if (parameters == null || parameters.IndexOf("Location", StringComparison.Ordinal) == -1)
            {
                return false;
            }


            var parametersDictionary = ParameterUtils.ParseParametersStateString(parameters);
            // When both Library and Design are given, the library path is rebuilt on the drive of
            // the design file. If that path's editor is not SchLib, a file of the same name on
            // that drive is tried, and it is used only if it exists and opens in the SchLib
            // editor.
            if (parametersDictionary.TryGetValue("Library", out var library) && parametersDictionary.TryGetValue("Design", out var pcbdoc))
            {
                // A design path beginning with a backslash or with ..\ is expanded against the
                // running executable's file path.
                if (IsRelativePath(pcbdoc))
                {
                    var designPath = System.Diagnostics.Process.GetCurrentProcess().MainModule?.FileName;
                    pcbdoc = SchDataModel.Instance.Helper.VFS_ExpandRelativePath(designPath, pcbdoc);
                }

                library = SchDataModel.Instance.Helper.VFS_MakePath(SchDataModel.Instance.Helper.VFS_ExtractFileDrive(pcbdoc), string.Empty, library);

                var schLibFileName = library;
                if (!StringUtils.SameText(SchDataModel.Instance.Helper.VFS_GetFileEditorName(schLibFileName), "SchLib"))
                {
                    schLibFileName = GetFullPathByOffSetNameAndEditorKind(pcbdoc, SchDataModel.Instance.Helper.VFS_ExtractFileName(library), "SchLib");
                    if (!string.IsNullOrEmpty(schLibFileName))
                    {
                        library = schLibFileName;
                    }
                }
            }

            ISchComponent newComponent;
            // With PlacingFromDatabase equal to TRUE under SameText, no library load happens and
            // the component keeps its current content; only the defaults at the end are applied.
            if (parametersDictionary.TryGetValue("PlacingFromDatabase", out var placingFromDatabase) && StringUtils.SameText(placingFromDatabase, "TRUE"))
            {
                newComponent = null;
            }
            else
            {
                newComponent = IoCProvider.Resolve<ISchematicUtils>().SaveLoadUtils().CreateAndLoadComponentFromLibrary(component.GetState_LibReference(), library);
            }
            // A loaded library copy overwrites the component, so fields that must survive are read
            // first and restored after the copy.
            if (newComponent != null)
            {
                var preferences = IoCProvider.Resolve<IPreferences>();
                // Each preference copies the placed component's comment or designator display and
                // preference attributes onto the loaded copy first, so they survive the overwrite
                // below.
                if (preferences.Get_DefaultPrimOverridesLibraryComment())
                {
                    component.GetState_Comment().CopyTo_DisplayAttributes(newComponent.GetState_Comment());
                    component.GetState_Comment().CopyTo_PreferenceAttributes(newComponent.GetState_Comment());
                }

                if (preferences.Get_DefaultPrimOverridesLibraryDesignator())
                {
                    component.GetState_Designator().CopyTo_DisplayAttributes(newComponent.GetState_Designator());
                    component.GetState_Designator().CopyTo_PreferenceAttributes(newComponent.GetState_Designator());
                }

                var componentLocation = component.GetState_Location();
                var savedPartID = component.GetState_CurrentPartID();
                var savedUniqueID = component.GetState_UniqueId();
                var savedOrientaion = component.GetState_Orientation();
                var savedDesignItemId = component.GetState_DesignItemId();
                var savedSourceLibraryName = component.GetState_SourceLibraryName();
                // Overwrites the component with the library copy; the saved values are restored
                // next.
                newComponent.I_CopyTo_ForgetOriginal(component);

                component.SetState_DesignItemId(savedDesignItemId);
                component.SetState_SourceLibraryName(savedSourceLibraryName);

                component.SetState_CurrentPartID(savedPartID);
                // Reference location and primitive accessibility are reset for the new content
                // before the component is moved back to its saved location.
                component.ResetReferenceLocation();
                component.UpdatePrimitivesAccessibility();
                component.MoveToXY(componentLocation.X, componentLocation.Y);
                component.SetCommentToLibRefIfNecessary();
                component.SetState_UniqueId(savedUniqueID);

                // Orientation is restored by repeated 90 degree turns about the current location,
                // so a saved orientation three quarter-turns away from the loaded one takes three
                // passes.
                while (component.GetState_Orientation() != savedOrientaion)
                {
                    component.RotateBy90(component.GetState_Location(), TRotationBy90.eRotate90);
                }

                // A saved part ID beyond the new part count is reset to 1: with 4 parts, any ID
                // above 3 is reset.
                if (component.GetState_CurrentPartID() > (component.GetState_PartCount() - 1))
                {
                    component.SetState_CurrentPartID(1);
                }

                // A display mode above the loaded count is reset to 0.
                if (component.GetState_DisplayMode() > component.GetState_DisplayModeCount())
                {
                    component.SetState_DisplayMode(0);
                }
            }

            // These defaults apply whether or not a library copy was loaded.
            SetToDefaultConfigurableComponentParameters(component);
            component.SetState_SheetPartFileName(string.Empty);
            component.SetState_xSizeySize();
            component.OffsetParameters_Default();
            return true;
        }

        /// <summary>
        /// Non-components return false; otherwise the cursor is moved per the snap preferences and
        /// the component placement command's result is returned.
        /// </summary>
        protected override async Task<bool> EditObjectLocationAsync(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view)
        {
            if (!(graphicalObject is ISchComponent component))
            {
                return false;
            }

            MoveCursorForPreferences(component, view);

            ICmd processGraphicallyEditComponentPlacementCmd = ProcessFactory.GetProcessGraphicallyEditComponentPlacementCmd(view, component, this);
            return await RunInteractiveProcessAsync(processGraphicallyEditComponentPlacementCmd, view, true);
        }

        protected override async Task<TPlacementResult> RunPlacementProcessesAsync(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view)
        {
            // State shared with the deferred callbacks in case placement does not finish within
            // this call.
            ComponentPlacementState state = new ComponentPlacementState();
            state.editor = this;
            state.component = graphicalObject as ISchComponent;
            if (state.component == null)
            {
                return TPlacementResult.pcError;
            }

            var graphicalObjectEx = (IGraphicalObjectEx)graphicalObject;
            // A non-zero start time is read once and then cleared on the object, so the elapsed
            // time is reported only for the first placement pass.
            var placementStartTime = graphicalObjectEx.GetState_PlacementStartTime();
            if (placementStartTime != 0)
            {
                graphicalObjectEx.SetState_PlacementStartTime(0);
            }

            DXP.Utils.StatusBarSetState(2, Utils.HitTabToEditMessage);

            // Moves the component so its location equals the gridded cursor: a cursor at (1000,
            // 500) and a location at (800, 200) give a shift of (200, 300).
            state.component.MoveByXY(view.GetState_GriddedCursorX() - state.component.GetState_Location().X, view.GetState_GriddedCursorY() - state.component.GetState_Location().Y);
            state.component.OffsetParameters_Default();
            state.component.SetState_PlacementMode(true);
            // The subcircuit count comes from the parameter string stored by DoPlaceObjectAsync.
            state.component.SetState_MatchingSubcircuitsCount(SubcircuitsCount());
            var preferences = IoCProvider.Resolve<IPreferences>();
            // SnapToCenter is switched on only around this call and then restored. When the
            // hot-spot branch does not return, the cursor lands on the component centre, and the
            // user's setting stays as it was.
            var savedSnapToCenter = preferences.Get_SnapToCenter();
            preferences.Set_SnapToCenter(true);
            MoveCursorForPreferences(state.component, view);
            preferences.Set_SnapToCenter(savedSnapToCenter);

            if (placementStartTime != 0)
            {
                // The elapsed time from the stored start to now, truncated to whole milliseconds
                // by the cast, is reported under a feature name built from the placement source
                // and manual mode.
                DateTime startTime = DelphiTimeToDateTime(placementStartTime);
                DateTime endTime = DateTime.Now;
                double ms = (endTime - startTime).TotalMilliseconds;
                Melnotro.Dxp.Classes.PerformanceAnalytics.TrackServerPerformanceScopeFeatureValue(Melnotro.Sch.Commands.Interactive.Utils.PerformanceAnalytics.BuildPlacementFeatureName("SCH", GetPlacementSource(state.component), RT_PerformanceAnalytics.TPlacementMode.vmmManual), (int)ms);
            }

            IProcessGraphicallyEditComponentPlacementCmd cmd = (IProcessGraphicallyEditComponentPlacementCmd)ProcessFactory.GetProcessGraphicallyEditComponentPlacementCmd(view, state.component, this);
            ComWrapperExt<IProcessGraphicallyEditComponentPlacementCmd> wrapper = new ComWrapperExt<IProcessGraphicallyEditComponentPlacementCmd>(cmd, ProcessFactory);
            // The wrapper is reference counted because it may outlive this method; the finally
            // block always releases this method's own reference.
            state.refCountedCmd = RefCountedDisposable.For(wrapper);
            try
            {
                bool result = await RunInteractiveProcessAsync(cmd, view, false);
                state.component.SetState_PlacementMode(false);
                // In modal mode the command has finished by this point: the placed object is
                // removed from the last undo cluster, and the result maps either to pcOk with
                // defaults applied or to pcError.
                if (base.ModalMode)
                {
                    RemoveObjectFromLastUndoCluster(cmd.GetObjectHandle());
                    if (result)
                    {
                        state.ApplyPlacementDefaults();
                        return TPlacementResult.pcOk;
                    }

                    return TPlacementResult.pcError;
                }

                // In deferred mode an extra reference is taken for the callbacks before the
                // finally block releases this method's one, so the wrapper stays alive until
                // OnPlaced or OnCancelled disposes it. The caller gets pcOkDeferred, and the final
                // result later lands in PlacementResult.
                state.refCountedCmd.AddReference();
                view.ObjectEditor().RegisterCallback(TInteractiveEvent.iteObjectPlaced, new InteractiveEventActions(state.OnPlaced, state.OnCancelled));
                return TPlacementResult.pcOkDeferred;
            }
            finally
            {
                state.refCountedCmd?.Dispose();
            }
        }

        /// <summary>
        /// Converts a Delphi TDateTime, counted in days from the Delphi epoch with the fraction as
        /// the time of day, so 1.5 is noon on the day after the epoch.
        /// </summary>
        private static DateTime DelphiTimeToDateTime(double delphiDateTime)
        {
            return new DateTime(1899, 12, 30).AddDays(delphiDateTime);
        }

        /// <summary>
        /// Hot-spot snapping is tried first and returns early only when the object has at least one
        /// hot spot. Otherwise, and whenever hot-spot snapping is off, centre snapping applies if
        /// it is enabled. With neither enabled the cursor is not moved.
        /// </summary>
        public static void MoveCursorForPreferences(IGraphicalObject grafObject, ISCH_GraphicalViewInterface view)
        {
            var preferences = IoCProvider.Resolve<IPreferences>();
            if (preferences.Get_SnapToHotSpot())
            {
                view.UpdateLogicalCursorPosition();
                // The gridded cursor position before any snapping is the reference point for
                // choosing the nearest hot spot.
                rt_basic.TLocation oldPointForMoving = new rt_basic.TLocation
                {
                    X = view.GetState_GriddedCursorX(),
                    Y = view.GetState_GriddedCursorY()
                };

                var hotSpotArray = HotSpotArrayFactory.Instance.CreateHotSpotArray();
                hotSpotArray.AddObjectHotSpots(grafObject);
                if (hotSpotArray.GetState_Count() > 0)
                {
                    TLocation npoint = default(TLocation);
                    var workSheet = SchDocumentFromGraphicalInterface(view);
                    if (workSheet != null)
                    {
                        // On a sheet, the object and its hot spots are first shifted by the offset
                        // that best aligns them to the grid, then the gridded hot spot closest to
                        // the old cursor is chosen.
                        var offset = workSheet.GetOffset_ForBestGrid(hotSpotArray, false);
                        if (offset.X != 0 || offset.Y != 0)
                        {
                            grafObject.MoveByXY(offset.X, offset.Y);
                            hotSpotArray.MoveBy(offset.X, offset.Y);
                        }

                        hotSpotArray.GetState_ClosestGriddedHotSpot(oldPointForMoving, workSheet.GetState_SnapGridSize(), ref npoint);
                    }
                    else
                    {
                        // Without a sheet there is no snap grid, so the plain closest hot spot is
                        // used.
                        hotSpotArray.GetState_ClosestHotSpotToLocation(oldPointForMoving, ref npoint);
                    }

                    view.SetState_PhysicalCursorXY(npoint.X, npoint.Y);
                    view.GetLogicalCursorPos();
                    // The virtual rectangle is extended when the new cursor point lies outside it.
                    if (!view.IsPointInVirtualRectangle(npoint.X, npoint.Y))
                    {
                        view.SetState_VirtualRectToIncludePoint(npoint);
                    }

                    return;
                }
            }

            if (preferences.Get_SnapToCenter())
            {
                view.UpdateLogicalCursorPosition();
                rt_basic.TLocation centerLocation = grafObject.GetState_CenterLocation();
                view.SetState_PhysicalCursorXY(centerLocation.X, centerLocation.Y);
                view.GetLogicalCursorPos();
                if (!view.IsPointInVirtualRectangle(centerLocation.X, centerLocation.Y))
                {
                    view.SetState_VirtualRectToIncludePoint(centerLocation);
                }
            }
        }

        /// <summary>
        /// Returns null when the view is null, when its owner is not a schematic document
        /// interface, or when no data document comes back.
        /// </summary>
        public static ISchDocument SchDocumentFromGraphicalInterface(ISCH_GraphicalViewInterface schGraphicalInterface)
        {
            var schematicDoc = schGraphicalInterface?.GetOwnerDocument() as ISCH_DocumentInterface;
            return schematicDoc?.GetIData();
        }

        /// <summary>
        /// Sets the placed component's subcircuit count from its own GUIDs, whereas
        /// SubcircuitsCount reads the parameter string and checks the feature flag.
        /// </summary>
        protected override void SetupPlacedObject()
        {
            if (!(CurPlacedObject is ISchComponent phantomComponent))
            {
                return;
            }

            var vaultGuid = phantomComponent.GetState_VaultGUID();
            var itemGuid = phantomComponent.GetState_ItemGUID();
            var revisionGuid = phantomComponent.GetState_RevisionGUID();
            var matchingSubcircuitsCount = GetSubcircuitsCount(vaultGuid, itemGuid, revisionGuid);
            phantomComponent.SetState_MatchingSubcircuitsCount(matchingSubcircuitsCount);
        }

        /// <summary>
        /// Returns Vault when a vault GUID is present together with a revision or item GUID.
        /// Otherwise the source library name is looked up, falling back to the file name of the
        /// library path, and File is returned when neither yields a name.
        /// </summary>
        internal static TPlacementSource GetPlacementSource(ISchComponent aComponent)
        {
            if (!string.IsNullOrEmpty(aComponent.GetState_VaultGUID()) && (!string.IsNullOrEmpty(aComponent.GetState_RevisionGUID()) || !string.IsNullOrEmpty(aComponent.GetState_ItemGUID())))
            {
                return TPlacementSource.Vault;
            }

            var libraryName = aComponent.GetState_SourceLibraryName();
            if (string.IsNullOrEmpty(libraryName))
            {
                libraryName = System.IO.Path.GetFileName(aComponent.GetState_LibraryPath());
                if (string.IsNullOrEmpty(libraryName))
                {
                    return TPlacementSource.File;
                }
            }

            return Utils.LookupPlacementSource(libraryName);
        }

        /// <summary>
        /// Removes every entry for the object from the most recent undo cluster; returns without
        /// action when the document, server document, undo manager or cluster is missing.
        /// </summary>
        internal static void RemoveObjectFromLastUndoCluster(IGraphicalObject aObjectToDestroy)
        {
            var serverDocument = aObjectToDestroy?.GetOwnerDocumentExt()?.ServerDocument();
            if (serverDocument == null)
            {
                return;
            }

            var lastCluster = serverDocument.GetUndoRedo()?.GetState_GetMasterUndo().GetLastCluster();
            if (lastCluster == null)
            {
                return;
            }

            lastCluster.RemoveAll(aObjectToDestroy);
        }

        /// <summary>
        /// After the base handling, the component's Placed method is called for event code 7 only.
        /// </summary>
        protected override void Notify_InteractiveEvent(int code, IGraphicalObject graphicalObject)
        {
            base.Notify_InteractiveEvent(code, graphicalObject);
            if (code == 7 && graphicalObject is ISchComponent schComponent)
            {
                schComponent.Placed();
            }
        }

        /// <summary>
        /// The parameter string is visible to SubcircuitsCount and GetParameters only while the
        /// base placement is awaited.
        /// </summary>
        public async override Task<PlaceObjectResult> DoPlaceObjectAsync(IGraphicalObject globalObject, ISchDocument document, ISCH_GraphicalViewInterface view, string parameters, bool parametericPlacement, Rt_Schematic.TPlacementMode mode)
        {
            this.parameters = parameters;
            var placeObjectResult = await base.DoPlaceObjectAsync(globalObject, document, view, parameters, parametericPlacement, mode);
            this.parameters = string.Empty;
            return placeObjectResult;
        }

        /// <summary>
        /// Treats a path as relative only when it starts with a backslash or with ..\, so
        /// ..\lib\a.SchLib counts as relative while C:\lib\a.SchLib does not.
        /// </summary>
        private static bool IsRelativePath(string fileName)
        {
            return fileName.IndexOf("\\", StringComparison.Ordinal) == 0 || fileName.IndexOf("..\\", StringComparison.Ordinal) == 0;
        }

        /// <summary>
        /// Builds a path from the design file's drive and the given name. It returns that path only
        /// when the file is found and its editor name matches editorKind; otherwise it returns an
        /// empty string.
        /// </summary>
        private static string GetFullPathByOffSetNameAndEditorKind(string designFileName, string offSetName, string editorKind)
        {
            var fullPathName = string.Empty;
            var fullFileName = SchDataModel.Instance.Helper.VFS_MakePath(SchDataModel.Instance.Helper.VFS_ExtractFileDrive(designFileName), string.Empty, offSetName);
            if (SchDataModel.Instance.Helper.VFS_FindFirst(fullFileName, FaAnyFile) == 0 && TokenEqual(SchDataModel.Instance.Helper.VFS_GetFileEditorName(fullFileName), editorKind))
            {
                fullPathName = fullFileName;
            }

            return fullPathName;
        }

        /// <summary>
        /// Null becomes empty on both sides; exactly equal strings match at once, otherwise they
        /// are compared by SameText after trimming, so " SchLib " matches "SchLib".
        /// </summary>
        private static bool TokenEqual(string s1, string s2)
        {
            s1 = StringUtils.Unnull(s1);
            s2 = StringUtils.Unnull(s2);
            if (s1 == s2)
            {
                return true;
            }

            return StringUtils.SameText(s1.Trim(), s2.Trim());
        }
    }
}
