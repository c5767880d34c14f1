/*
 * Updates a placed schematic component from a reference component or from a library revision,
 * copying primitives, parameters, implementations and data-object properties while keeping the
 * part's placement and chosen user state. The two reference-based updates take snapshots of pin
 * functions, system design data, layout drawing data and harness cavities first. They wrap the
 * copy in UpdatePart_PreProcess and UpdatePart_PostProcess, then restore those snapshots.
 * Placement is kept by moving the part to the origin, undoing mirror and rotation, copying, then
 * reapplying rotation, mirror and the saved location. The full update also records which model is
 * current for each model type and reselects it once implementations have been replaced.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.Utils.FootprintUtils;
using Melnotro.Sch.Interfaces.Objects;
using DXP;
using RT_SchDataModel;
using RT_Workspace;
using SCHInterfaces;
using rt_basic;
using Rt_EDMS;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils
{
    public static class ComponentUtils
    {
        /// <summary>
        /// Signature of a native stdcall export that hands back an update-options interface through
        /// an out parameter; CreateUpdateParameterOptions binds it by name.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate Int32 CreateUpdateParameterOptionsFunc([MarshalAs(UnmanagedType.Interface)] out IUpdateParameterOptions updateParameterOptions);

        /// <summary>
        /// Zero means the native library is not loaded yet; once a load succeeds the handle stays
        /// set and later calls skip LoadLibrary.
        /// </summary>
        private static IntPtr itemManagerLibraryHandle = IntPtr.Zero;

        /// <summary>
        /// Returns false without touching anything when either part is null, and true in every
        /// other case. Snapshots are taken before PreProcess and restored only after PostProcess
        /// and model reselection, so the restored data is applied on top of the new primitives
        /// rather than being overwritten by them.
        /// </summary>
        public static bool UpdatePartFromReference_Full(SchComponent partToChange, SchComponent referencePart, IUpdateParameterOptions updateParameterOptions, SchComponent.UpdateComment updateComment, ISchCommandManagerExt commandManager)
        {
            if (partToChange == null || referencePart == null)
            {
                return false;
            }

            // save the model lock information and reapply it after updating the symbol
            var savedModelInfo = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            // Must run before UpdatePart_GraphicalElements, because CopyTo_ImplementationsOnly
            // replaces the implementations whose current flags are saved here;
            // RestoreModelInformation reapplies them near the end.
            SaveModelInformation(savedModelInfo, partToChange);

            var pinFunctionsState = new PinFunctionsState(partToChange);
            // CreateIfRequired can return null when the part has no such data, which is why each
            // restore below checks for null.
            var systemDesignDataState = SystemDesignDataState.CreateIfRequired(partToChange);
            var layoutDrawingDataState = LayoutDrawingDataState.CreateIfRequired(partToChange);

            var harnessPinCavitiesState = HarnessPinCavitiesState.CreateIfRequired(partToChange);
            
            partToChange.UpdatePart_PreProcess();

            //copy specific components primitives and parameters
            UpdatePart_GraphicalElements(partToChange, referencePart, updateParameterOptions);

            if (harnessPinCavitiesState != null)
            {
                // Old cavities are removed after the reference primitives have been copied and
                // before the cavity snapshot is restored at the end.
                harnessPinCavitiesState.RemoveOldCavities(partToChange);
            }

            //Update symbol's properties from the new symbol
            partToChange.DataObject.SetComponentKind(referencePart.DataObject.GetComponentKind());
            partToChange.DataObject.SetComponentDescription(referencePart.DataObject.GetComponentDescription());
            partToChange.DataObject.SetSourceLibraryName(referencePart.DataObject.GetSourceLibraryName());
            partToChange.DataObject.SetDatabaseTableName(referencePart.DataObject.GetDatabaseTableName());
            partToChange.DataObject.SetUseLibraryName(referencePart.DataObject.GetUseLibraryName());
            partToChange.DataObject.SetUseDBTableName(referencePart.DataObject.GetUseDBTableName());
            partToChange.DataObject.SetDesignItemId(referencePart.DataObject.GetDesignItemId());
            // LibReference is set before the comment switch below, so CopyLibraryReference writes
            // the reference part's lib reference into the comment text.
            partToChange.DataObject.SetLibReference(referencePart.DataObject.GetLibReference());


            //Copying Vault Details
            partToChange.DataObject.SetSymbolVaultGUID(referencePart.DataObject.GetSymbolVaultGUID());
            partToChange.DataObject.SetSymbolItemGUID(referencePart.DataObject.GetSymbolItemGUID());
            partToChange.DataObject.SetSymbolRevisionGUID(referencePart.DataObject.GetSymbolRevisionGUID());
            partToChange.DataObject.SetOverideColors(referencePart.DataObject.GetOverideColors());
            partToChange.DataObject.SetPinColor(referencePart.DataObject.GetPinColor());
            partToChange.DataObject.SetVaultGUID(referencePart.DataObject.GetVaultGUID());
            partToChange.DataObject.SetItemGUID(referencePart.DataObject.GetItemGUID());
            partToChange.DataObject.SetRevisionGUID(referencePart.DataObject.GetRevisionGUID());

            //Copy State From referencePart
            partToChange.SetState_Color(referencePart.GetState_Color());
            partToChange.SetState_AreaColor(referencePart.GetState_AreaColor());
            partToChange.SetState_ShowHiddenPins(referencePart.DataObject.GetShowHiddenPins());
            partToChange.SetState_DesignatorLocked(referencePart.DataObject.GetDesignatorLocked());
            partToChange.SetState_PartIdLocked(referencePart.DataObject.GetPartIdLocked());
            partToChange.SetState_PinsMoveable(referencePart.DataObject.GetPinsMoveable());
            // Any other UpdateComment value leaves the part's comment text as it was.
            switch(updateComment)
            {
                case SchComponent.UpdateComment.CopyNewComment:
                    partToChange.GetState_Comment().SetState_Text(referencePart.GetState_Comment().GetState_Text());
                    break;
                case SchComponent.UpdateComment.CopyLibraryReference:
                    partToChange.GetState_Comment().SetState_Text(partToChange.DataObject.GetLibReference());
                    break;
            }
            
            // Pins are refreshed and wires rerouted only when a command manager is supplied;
            // passing null skips this step.
            if (commandManager != null)
            {
                commandManager.SetObject((IGraphicalObject)partToChange);
                commandManager.UpdatePinsAndReroute();
            }
            
            partToChange.UpdatePart_PostProcess();
            RestoreModelInformation(savedModelInfo, partToChange);

            if (pinFunctionsState != null)
            {
                pinFunctionsState.RestoreStateAfterUpdateFromLibrary(partToChange);
            }
            if (systemDesignDataState != null)
            {
                systemDesignDataState.RestoreAfterUpdateFromLibrary(partToChange);
            }
            if (layoutDrawingDataState != null)
            {
                layoutDrawingDataState.RestoreAfterUpdateFromLibrary(partToChange);
            }
            if (harnessPinCavitiesState != null)
            {
                harnessPinCavitiesState.RestoreStateAfterUpdateFromLibrary(partToChange);
            }

            // Harness components also get their models refreshed by the footprint retriever, after
            // all snapshots are restored.
            if (partToChange is ISchHarnessComponent harnessComponent)
            {
                var footprintRetriever = new FootprintRetriever(harnessComponent);
                footprintRetriever.UpdateModels();
            }

            return true;
        }

        /// <summary>
        /// Saves location, orientation, mirroring and the designator and comment font and colour,
        /// then normalises the part to the origin with no rotation or mirror. It copies primitives,
        /// parameters and implementations from the reference, reapplies the saved placement, and
        /// decides parameter offsets from the options or from smart update.
        /// </summary>
        private static void UpdatePart_GraphicalElements(SchComponent partToUpdate, SchComponent referencePart, IUpdateParameterOptions updateParameterOptions)
        {
            TLocation location = partToUpdate.GetState_Location();
            TRotationBy90 orientation = partToUpdate.GetState_Orientation();
            bool isMirrored = partToUpdate.GetState_IsMirrored();
            int designatorFontId = partToUpdate.GetState_Designator().GetState_FontId();
            uint designatorColor = partToUpdate.GetState_Designator().GetState_Color();
            int commentFontId = partToUpdate.GetState_Comment().GetState_FontId();
            uint commentColor = partToUpdate.GetState_Comment().GetState_Color();
            // Bounds are recomputed before the move and again after the final move, so the size
            // always matches the current primitives.
            partToUpdate.SetState_xSizeySize();
            partToUpdate.MoveToXY(0, 0);
            if (partToUpdate.GetState_IsMirrored())
            {
                // Mirror is undone before rotation; at the end rotation is reapplied first and
                // mirror last, which reverses this order.
                partToUpdate.MirrorDontMoveAutoposParams(partToUpdate.GetState_Location(), false);
            }
            if (partToUpdate.GetState_Orientation() != TRotationBy90.eRotate0)
            {
                // Treating orientation as a count of quarter turns, as the 4 - n arithmetic does,
                // this rotates the part the rest of the way round: a part at 1 turns 3 more and
                // ends at 0.
                partToUpdate.RotateBy90DontMoveAutoposParams(partToUpdate.GetState_Location(), (TRotationBy90)(4 - (int)partToUpdate.GetState_Orientation()), false);
            }
            
            // Smart update is on if the part's flag is already set, or if its saved vault and item
            // GUIDs match the reference's.
            bool smartUpdate = partToUpdate.GetState_SmartUpdateParams() || IsSmartUpdateParams(partToUpdate, referencePart);
            // The reference's flag is saved because the copy calls below may change it; the
            // finally block puts it back even if a copy throws.
            bool referenceSmartUpdate = referencePart.GetState_SmartUpdateParams();
            try
            {
                referencePart.CopyTo_PrimitivesOnly((ISchComponent)partToUpdate);
                referencePart.CopyTo_ParametersOnlyForLibUpdate(partToUpdate, updateParameterOptions);
                // Implementations on the reference are locked before they are copied onto the
                // part.
                referencePart.LockImplementationsIfIntegrated();
                referencePart.CopyTo_ImplementationsOnly(partToUpdate);
            }
            finally
            {
                referencePart.SetState_SmartUpdateParams(referenceSmartUpdate);
            }
            // When the preference is set, the part keeps its own comment font and colour;
            // otherwise display attributes come from the reference comment, subject to the
            // options.
            if (Preferences.Preferences.Instance.Get_DefaultPrimOverridesLibraryComment())
            {
                partToUpdate.GetState_Comment().SetState_FontId(commentFontId);
                partToUpdate.GetState_Comment().SetState_Color(commentColor);
            }
            else
            {
                CopyParamDisplayAttributes(partToUpdate.GetState_Comment(), referencePart.GetState_Comment(), partToUpdate, smartUpdate, updateParameterOptions);
            }

            if (Preferences.Preferences.Instance.Get_DefaultPrimOverridesLibraryDesignator())
            {
                partToUpdate.GetState_Designator().SetState_FontId(designatorFontId);
                partToUpdate.GetState_Designator().SetState_Color(designatorColor);
            }
            else
            {
                CopyParamDisplayAttributes(partToUpdate.GetState_Designator(), referencePart.GetState_Designator(), partToUpdate, smartUpdate, updateParameterOptions);
            }
            if (orientation != 0)
            {
                partToUpdate.RotateBy90DontMoveAutoposParams(partToUpdate.GetState_Location(), orientation, false);
            }

            if (isMirrored)
            {
                partToUpdate.MirrorDontMoveAutoposParams(partToUpdate.GetState_Location(), false);
            }

            partToUpdate.MoveToXY(location.X, location.Y);
            partToUpdate.SetState_xSizeySize();
            // With options, offsets are reset unless locations are preserved. Without options,
            // they are reset unless smart update is on.
            if (updateParameterOptions != null)
            {
                if (!updateParameterOptions.GetPreserveParameterLocations())
                {
                    partToUpdate.OffsetParameters_Default();
                }
            }
            else if (!smartUpdate)
            {
                partToUpdate.OffsetParameters_Default();
            }

            // Component kind is set through the part's state after the part has been moved back
            // into place.
            partToUpdate.SetState_ComponentKind(referencePart.GetState_ComponentKind());
        }

        /// <summary>
        /// Captures the part parameter's orientation and hidden flag before copying display
        /// attributes from the reference. It then puts them back as the options say, or as smart
        /// update says when there are no options.
        /// </summary>
        private static void CopyParamDisplayAttributes(ISchParameter partParam, ISchParameter refParam, SchComponent part, bool smartUpdate, IUpdateParameterOptions updateParameterOptions)
        {
            var orientation = partParam.GetState_Orientation();
            var isHidden = partParam.GetState_IsHidden();
            refParam.CopyTo_DisplayAttributes((ILabel)partParam);
            if (updateParameterOptions != null)
            {
                if (updateParameterOptions.GetPreserveParameterVisibility())
                {
                    partParam.SetState_IsHidden(isHidden);
                }

                if (updateParameterOptions.GetPreserveParameterLocations())
                {
                    partParam.SetState_Orientation(orientation);
                    partParam.UpDateFontFromOrientation();
                }
                else
                {
                    // When locations are not preserved, the parameter takes the reference
                    // parameter's location.
                    partParam.SetState_Location(refParam.GetState_Location());
                }

                // When options are given, they decide on their own and smartUpdate is not
                // consulted.
                return;
            }
            // Without options and without smart update, the reference's display attributes stay
            // exactly as copied.
            if (smartUpdate)
            {
                partParam.SetState_IsHidden(isHidden);
                partParam.SetState_Orientation(orientation);
                partParam.UpDateFontFromOrientation();
            }
        }

        /// <summary>
        /// True only if the part's saved vault and item GUIDs are both non-empty and match the
        /// reference's, ignoring case; "abc" matches "ABC". An empty saved vault GUID gives false
        /// even when the reference's is empty too.
        /// </summary>
        private static bool IsSmartUpdateParams(SchComponent partToUpdate, SchComponent referencePart)
        {
            return (
                !string.IsNullOrEmpty(partToUpdate.GetState_SaveVaultGUID())
                && !string.IsNullOrEmpty(partToUpdate.GetState_SaveItemGUID())
                && string.Equals(partToUpdate.GetState_SaveVaultGUID(), referencePart.GetState_SaveVaultGUID(), StringComparison.OrdinalIgnoreCase)
                && string.Equals(partToUpdate.GetState_SaveItemGUID(), referencePart.GetState_SaveItemGUID(), StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Returns null if the native library beside the executing assembly cannot be loaded, or if
        /// the export yields no options object; otherwise it returns a new options object from that
        /// export.
        /// </summary>
        public static IUpdateParameterOptions? CreateUpdateParameterOptions()
        {
            if (itemManagerLibraryHandle == IntPtr.Zero)
            {
                itemManagerLibraryHandle = WindowsAPI.LoadLibrary((Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)!, "ItemManager.dll")));
                if (itemManagerLibraryHandle == IntPtr.Zero)
                {
                    return null;
                }
            }
            IUpdateParameterOptions? updateParameterOptions = null;
            // The export is looked up under this method's own name through nameof; if the cast
            // yields null, ?.Invoke is skipped and null is returned.
            var createUpdateParameterOptionsFunc = (CreateUpdateParameterOptionsFunc)(object)WindowsAPI.GetFunctionAddress(itemManagerLibraryHandle, nameof(CreateUpdateParameterOptions), typeof(CreateUpdateParameterOptionsFunc));
            // The Int32 result of the native call is ignored; only the out value is returned.
            createUpdateParameterOptionsFunc?.Invoke(out updateParameterOptions);
            return updateParameterOptions;
        }

        /// <summary>
        /// Clears the dictionary, then records the model name of the first current implementation
        /// for each model type. Later current implementations of the same type are skipped, and the
        /// caller's case-insensitive comparer treats types differing only in case as one.
        /// </summary>
        public static void SaveModelInformation(Dictionary<string, string> modelInfoDict, SchComponent partToChange)
        {
            modelInfoDict.Clear();
            foreach (var implementation in SchIterator.GetObjects<IImplementation>(partToChange.DataObject, TLookupDepth.eLookupFirstLevel, TObjectId.eImplementation))
            {
                var state_IsCurrent = implementation.GetState_IsCurrent();
                var modelType = implementation.GetState_ModelType();
                if (state_IsCurrent && !modelInfoDict.ContainsKey(modelType))
                {
                    modelInfoDict.Add(modelType, implementation.GetState_ModelName());
                }
            }
        }

        /// <summary>
        /// Groups the part's implementations by model type, case-insensitively. For each saved type
        /// that has no current implementation, it marks as current every implementation whose model
        /// name matches the saved one, and clears the flag on the rest. Example: saved {T: "A"},
        /// with implementations T/"A" and T/"B" both not current, gives T/"A" current and T/"B" not
        /// current. If no name matches, all of that type end up not current. Types that already
        /// have a current implementation are left alone.
        /// </summary>
        public static void RestoreModelInformation(Dictionary<string, string> modelInfoDict, SchComponent partToChange)
        {
            // group implementations by type, base case insensitive
            var implementationsByType = new Dictionary<string, List<IImplementation>>(StringComparer.OrdinalIgnoreCase);
            var implementedWithCurrentModel = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            foreach (var implementation in SchIterator.GetObjects<IImplementation>(partToChange.DataObject, TLookupDepth.eLookupFirstLevel, TObjectId.eImplementation))
            {
                var modelType = implementation.GetState_ModelType();
                if (!implementationsByType.TryGetValue(modelType, out var implementations))
                {
                    implementations = new List<IImplementation>();
                    implementationsByType.Add(modelType, implementations);
                }
                implementations.Add(implementation);

                // lookup current implementation
                if (implementation.GetState_IsCurrent())
                {
                    implementedWithCurrentModel.Add(modelType);
                }
            }

            foreach (var preservedModelKvp in modelInfoDict)
            {
                var modelType = preservedModelKvp.Key;

                // model type already has a current implementation
                if (implementedWithCurrentModel.Contains(modelType))
                {
                    // Current implementations that came from the reference win over the saved
                    // choice.
                    continue;
                }

                // set each implementation to current if it match a retrieved model
                if (implementationsByType.TryGetValue(modelType, out var modelImplementations))
                {
                    foreach (var modelImplementation in modelImplementations)
                    {
                        modelImplementation.SetState_IsCurrent(string.Equals(modelImplementation.GetState_ModelName(), preservedModelKvp.Value, StringComparison.OrdinalIgnoreCase));
                    }
                }
            }
        }

        /// <summary>
        /// Returns false on null input and true otherwise. Copies only primitives, lib reference
        /// and, when asked, component kind; parameters and implementations are not copied and model
        /// selection is not saved. It uses plain Mirror and RotateBy90 rather than the variants
        /// that avoid moving auto-positioned parameters.
        /// </summary>
        public static bool UpdatePartFromReference_Symbol(SchComponent partToUpdate, SchComponent referencePart, bool updateComponentKind, IUpdateParameterOptions updateParameterOptions)
        {
            if (partToUpdate == null || referencePart == null)
            {
                return false;
            }
            var pinFunctionsState = new PinFunctionsState(partToUpdate);
            var systemDesignDataState = SystemDesignDataState.CreateIfRequired(partToUpdate);
            var layoutDrawingDataState = LayoutDrawingDataState.CreateIfRequired(partToUpdate);
            var harnessPinCavitiesState = HarnessPinCavitiesState.CreateIfRequired(partToUpdate);
            partToUpdate.UpdatePart_PreProcess();
            TLocation location = partToUpdate.GetState_Location();
            TRotationBy90 orientation = partToUpdate.GetState_Orientation();
            bool isMirrored = partToUpdate.GetState_IsMirrored();
            partToUpdate.SetState_xSizeySize();
            partToUpdate.MoveToXY(0, 0);
            if (partToUpdate.GetState_IsMirrored())
            {
                partToUpdate.Mirror(partToUpdate.GetState_Location());
            }
            if (partToUpdate.GetState_Orientation() != TRotationBy90.eRotate0)
            {
                partToUpdate.RotateBy90(partToUpdate.GetState_Location(), (TRotationBy90)(4 - (int)partToUpdate.GetState_Orientation()));
            }

            referencePart.CopyTo_PrimitivesOnly((ISchComponent)partToUpdate);
            if ((int)orientation != 0)
            {
                partToUpdate.RotateBy90(partToUpdate.GetState_Location(), orientation);
            }
            if (isMirrored)
            {
                partToUpdate.Mirror(partToUpdate.GetState_Location());
            }
            partToUpdate.MoveToXY(location.X, location.Y);
            partToUpdate.SetState_xSizeySize();
            partToUpdate.SetState_LibReference(referencePart.GetState_LibReference());
            if (updateComponentKind)
            {
                partToUpdate.SetState_ComponentKind(referencePart.GetState_ComponentKind());
            }

            // Null options count as not preserving locations.
            bool preserveParameterLocations = updateParameterOptions?.GetPreserveParameterLocations() ?? false;

            // Only orientation is put back here; unlike CopyParamDisplayAttributes, visibility and
            // location come from the reference.
            if (!Preferences.Preferences.Instance.Get_DefaultPrimOverridesLibraryComment())
            {
                var partComment = partToUpdate.GetState_Comment();
                var partCommentOrientation = partComment.GetState_Orientation();
                referencePart.GetState_Comment().CopyTo_DisplayAttributes((ILabel)partComment);
                if (preserveParameterLocations)
                {
                    partComment.SetState_Orientation(partCommentOrientation);
                }
            }
            if (!Preferences.Preferences.Instance.Get_DefaultPrimOverridesLibraryDesignator())
            {
                var partDesignator = partToUpdate.GetState_Designator();
                var partDesignatorOrientation = partDesignator.GetState_Orientation();
                referencePart.GetState_Designator().CopyTo_DisplayAttributes((ILabel)partDesignator);
                if (preserveParameterLocations)
                {
                    partDesignator.SetState_Orientation(partDesignatorOrientation);
                }
            }
            partToUpdate.UpdatePart_PostProcess();
            if (pinFunctionsState != null)
            {
                pinFunctionsState.RestoreStateAfterUpdateFromLibrary(partToUpdate);
            }
            if (systemDesignDataState != null)
            {
                systemDesignDataState.RestoreAfterUpdateFromLibrary(partToUpdate);
            }
            if (layoutDrawingDataState != null)
            {
                layoutDrawingDataState.RestoreAfterUpdateFromLibrary(partToUpdate);
            }
            if (harnessPinCavitiesState != null)
            {
                harnessPinCavitiesState.RestoreStateAfterUpdateFromLibrary(partToUpdate);
            }

            if (partToUpdate is ISchHarnessComponent harnessComponent)
            {
                var footprintRetriever = new FootprintRetriever(harnessComponent);
                footprintRetriever.UpdateModels();
            }

            return true;
        }

        /// <summary>
        /// Takes item GUID, revision GUID, comment text and description from the component's
        /// revision, turning null values into empty strings, then updates parameters from that
        /// revision between PreProcess and PostProcess. There are no null checks and the result is
        /// always true.
        /// </summary>
        public static bool UpdatePartFromLibrary(SchComponent partToChange, IULB_Component componentWithoutSymbol, IUpdateParameterOptions updateParameterOptions)
        {
            partToChange.UpdatePart_PreProcess();

            var revision = componentWithoutSymbol.GetRevision();

            partToChange.DataObject.SetItemGUID(revision.GetItemGUID() ?? string.Empty);
            partToChange.DataObject.SetRevisionGUID(revision.GetGUID() ?? string.Empty);
            ((ISchDataLabel)partToChange.DataObject.GetComment()).SetText(revision.GetComment() ?? string.Empty);
            partToChange.DataObject.SetComponentDescription(revision.GetDescription() ?? string.Empty);

            // Parameter updating from the revision is left to the part, with the same options
            // passed through.
            partToChange.UpdateParametersFromLibraryRevision(revision, updateParameterOptions);

            partToChange.UpdatePart_PostProcess();

            return true;
        }
    }
}
