/*
 * Forwards view notifications and commands for a board to a native view-manager implementation.
 * These cover adding, deleting, modifying and redrawing primitives, selection and cross-selection,
 * net and pin-pair updates, zooming, layer and board changes, and interactive process and union
 * events. The wrapper keeps no state of its own: every method is one call on Implementation.
 * Primitive, Net, PinPair and Container arguments are unwrapped to their implementations, with
 * null passed as null. Begin and End calls are forwarded independently, so nesting and pairing are
 * not tracked here.
 */
using System;
namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class ViewManager : BaseWrapper
    {
        /// <summary>
        /// Creates the implementation and initialises it with the board's implementation; a null
        /// board initialises it with null. The parameterless constructor below does not call
        /// InitAfterCreation at all.
        /// </summary>
        public ViewManager(Primitive aBoard)
            : base(false, false)
        {
            this.InvokeCreateImplementation();
            this.Implementation.InitAfterCreation((aBoard == null) ? null : (aBoard.Implementation));
        }

        public ViewManager()
            : base(false, false)
        {
            this.InvokeCreateImplementation();
        }

        /// <summary>
        /// Runs only BaseWrapper's constructor. CreateDefault uses it to get a ViewManager for
        /// which this class has created no implementation.
        /// </summary>
        protected ViewManager(bool dummy1, bool dummy2)
            : base(false, false)
        {
        }

        internal static ViewManager CreateDefault()
        {
            return new ViewManager(false, false);
        }

        /// <summary>
        /// Stores the native implementation in the field before calling SetManagedWrapper through
        /// it, then returns it.
        /// </summary>
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            this.implementation = NativeImplementationFactory.Instance.CreateViewManagerImplementation(System.IntPtr.Zero);
            this.implementation.SetManagedWrapper(this);
            return this.implementation;
        }

        /// <summary>
        /// The modal flag is passed as given. StopTransparent and UpdateTransparent take no
        /// arguments, so nothing in this class ties a stop to a particular start.
        /// </summary>
        public void StartTransparent(bool aModalMode)
        {
            this.Implementation.StartTransparent(aModalMode);
        }

        public void StopTransparent()
        {
            this.Implementation.StopTransparent();
        }

        public void UpdateTransparent()
        {
            this.Implementation.UpdateTransparent();
        }

        public RT_ClientServerInterface.IServerDocument ServerDocument()
        {
            return this.Implementation.ServerDocument();
        }

        public void Enable()
        {
            this.Implementation.Enable();
        }

        public void Disable()
        {
            this.Implementation.Disable();
        }

        public void UpdateViews()
        {
            this.Implementation.UpdateViews();
        }

        /// <summary>
        /// AddPrimitive, DeletePrimitive, ModifyPrimitive and LoadPrimitive follow one pattern:
        /// unwrap the primitive, forward it, and return. Nothing checks here whether a primitive
        /// was added before it is modified or deleted.
        /// </summary>
        public void AddPrimitive(Primitive aPrimitive)
        {
            this.Implementation.AddPrimitive((aPrimitive == null) ? null : (aPrimitive.Implementation));
        }

        public void DeletePrimitive(Primitive aPrimitive)
        {
            this.Implementation.DeletePrimitive((aPrimitive == null) ? null : (aPrimitive.Implementation));
        }

        public void ModifyPrimitive(Primitive aPrimitive)
        {
            this.Implementation.ModifyPrimitive((aPrimitive == null) ? null : (aPrimitive.Implementation));
        }

        public void LoadPrimitive(Primitive aPrimitive)
        {
            this.Implementation.LoadPrimitive((aPrimitive == null) ? null : (aPrimitive.Implementation));
        }

        public void GraphicallyInvalidatePrimitive(Primitive aPrimitive)
        {
            this.Implementation.GraphicallyInvalidatePrimitive((aPrimitive == null) ? null : (aPrimitive.Implementation));
        }

        public void Export_ToScreen_Hide(Primitive aPrimitive)
        {
            this.Implementation.Export_ToScreen_Hide((aPrimitive == null) ? null : (aPrimitive.Implementation));
        }

        public void Export_ToScreen_Show(Primitive aPrimitive)
        {
            this.Implementation.Export_ToScreen_Show((aPrimitive == null) ? null : (aPrimitive.Implementation));
        }

        public void Export_ToScreen_Invert(Primitive aPrimitive)
        {
            this.Implementation.Export_ToScreen_Invert((aPrimitive == null) ? null : (aPrimitive.Implementation));
        }

        /// <summary>
        /// The display mode and the logical drawing mode set are passed through unchanged alongside
        /// the unwrapped primitive.
        /// </summary>
        public void ScreenDisplay(Primitive aPrimitive, RT_PCB.TDisplay mode, RT_PCB.TLogicalDrawingModeSet logicalMode)
        {
            this.Implementation.ScreenDisplay((aPrimitive == null) ? null : (aPrimitive.Implementation), mode, logicalMode);
        }

        public void FullUpdate()
        {
            this.Implementation.FullUpdate();
        }

        public void FilterChanging()
        {
            this.Implementation.FilterChanging();
        }

        /// <summary>
        /// SelectionChanged and CrossSelectPrimitive carry the selected flag for one primitive at a
        /// time. The Selection and BatchCrossSelect Begin and End methods below are separate
        /// bracket calls for work on many primitives.
        /// </summary>
        public void SelectionChanged(Primitive aPrimitive, bool aSelected)
        {
            this.Implementation.SelectionChanged((aPrimitive == null) ? null : (aPrimitive.Implementation), aSelected);
        }

        public void CrossSelectPrimitive(Primitive aPrimitive, bool aSelected)
        {
            this.Implementation.CrossSelectPrimitive((aPrimitive == null) ? null : (aPrimitive.Implementation), aSelected);
        }

        public void UpdateWindows()
        {
            this.Implementation.UpdateWindows();
        }

        /// <summary>
        /// Every length and the delay default to -1, and an omitted value reaches the
        /// implementation as that default. For example, UpdateNetLength(net, 1200) sends 1200 for
        /// the net length, -1 for the Manhattan, estimated and signal lengths, and -1.0 for the
        /// delay. Only the net is unwrapped.
        /// </summary>
        public void UpdateNetLength(Net aNet, long aNetLength = -1L, long aManhettanLength = -1L, long aEstimatedLength = -1L, long aSignalLength = -1L, double aSignalDelay = -1d)
        {
            this.Implementation.UpdateNetLength((aNet == null) ? null : (aNet.Implementation), aNetLength, aManhettanLength, aEstimatedLength, aSignalLength, aSignalDelay);
        }

        public void InvalidateNet(Net aNet)
        {
            this.Implementation.InvalidateNet((aNet == null) ? null : (aNet.Implementation));
        }

        public void UpdatePinPairs()
        {
            this.Implementation.UpdatePinPairs();
        }

        public void CreatePinPair(PinPair aPinPair)
        {
            this.Implementation.CreatePinPair((aPinPair == null) ? null : (aPinPair.Implementation));
        }

        /// <summary>
        /// The Container overloads unwrap the container to its implementation. The object overloads
        /// further down forward the argument as it is, so a wrapper passed there reaches the
        /// implementation as the wrapper itself.
        /// </summary>
        public void CreatePinPairs(Container aPinPairs)
        {
            this.Implementation.CreatePinPairs((aPinPairs == null) ? null : (aPinPairs.Implementation));
        }

        public void CreatePinPairs(string aPinPairsClassName, Container aPinPairs)
        {
            this.Implementation.CreatePinPairs(aPinPairsClassName, (aPinPairs == null) ? null : (aPinPairs.Implementation));
        }

        public void CreatePinPairs(object aPinPairs)
        {
            this.Implementation.CreatePinPairs(aPinPairs);
        }

        public void CreatePinPairs(string aPinPairsClassName, object aPinPairs)
        {
            this.Implementation.CreatePinPairs(aPinPairsClassName, aPinPairs);
        }

        /// <summary>
        /// SelectionBegin, SelectionEnd and SelectionBatchClear are independent forwards; no
        /// counter here checks that an End follows a Begin.
        /// </summary>
        public void SelectionBegin()
        {
            this.Implementation.SelectionBegin();
        }

        public void SelectionEnd()
        {
            this.Implementation.SelectionEnd();
        }

        public void SelectionBatchClear()
        {
            this.Implementation.SelectionBatchClear();
        }

        public void WindowExtentsChanged()
        {
            this.Implementation.WindowExtentsChanged();
        }

        public void LayerStackChanged()
        {
            this.Implementation.LayerStackChanged();
        }

        public void BoardOutlineChanged()
        {
            this.Implementation.BoardOutlineChanged();
        }

        public void SheetChanged()
        {
            this.Implementation.SheetChanged();
        }

        public void BoardOriginChanged()
        {
            this.Implementation.BoardOriginChanged();
        }

        public void InvalidateWindows()
        {
            this.Implementation.InvalidateWindows();
        }

        /// <summary>
        /// The flag is forwarded unchanged; whether extents are recomputed is decided by the
        /// implementation.
        /// </summary>
        public void ZoomAll(bool recalculateMaxMin)
        {
            this.Implementation.ZoomAll(recalculateMaxMin);
        }

        /// <summary>
        /// Corners are forwarded without reordering, so x1 = 500 and x2 = 100 arrive as 500 and
        /// 100. smooth defaults to false and frontSide to true.
        /// </summary>
        public void ZoomOnRect(int x1, int y1, int x2, int y2, bool smooth = false, bool frontSide = true)
        {
            this.Implementation.ZoomOnRect(x1, y1, x2, y2, smooth, frontSide);
        }

        public void ZoomOnBoundingRect(Primitive aPrimitive)
        {
            this.Implementation.ZoomOnBoundingRect((aPrimitive == null) ? null : (aPrimitive.Implementation));
        }

        public void ZoomOnNewDocument()
        {
            this.Implementation.ZoomOnNewDocument();
        }

        public void UpdateLayerTabs()
        {
            this.Implementation.UpdateLayerTabs();
        }

        public void SetCurrentMode(RT_PCB.TDisplay mode)
        {
            this.Implementation.SetCurrentMode(mode);
        }

        public void AdjustFilterContrast(xPCBTypes.TFilterContrastAdjustment aFilterContrastAdjustment)
        {
            this.Implementation.AdjustFilterContrast(aFilterContrastAdjustment);
        }

        /// <summary>
        /// The shift-key flag is passed to Begin and to End separately, so the caller supplies it
        /// on each call.
        /// </summary>
        public void BatchCrossSelect_Begin(bool aShiftKeyDown)
        {
            this.Implementation.BatchCrossSelect_Begin(aShiftKeyDown);
        }

        public void BatchCrossSelect_End(bool aShiftKeyDown)
        {
            this.Implementation.BatchCrossSelect_End(aShiftKeyDown);
        }

        public void BatchGraphicallyInvalidatePrimitive_Begin()
        {
            this.Implementation.BatchGraphicallyInvalidatePrimitive_Begin();
        }

        public void BatchGraphicallyInvalidatePrimitive_End()
        {
            this.Implementation.BatchGraphicallyInvalidatePrimitive_End();
        }

        /// <summary>
        /// ForceEnd is a third call beside Begin and End for the invalidate batch. This wrapper
        /// keeps no batch depth, so whatever ForceEnd closes is tracked by the implementation.
        /// </summary>
        public void BatchGraphicallyInvalidatePrimitive_ForceEnd()
        {
            this.Implementation.BatchGraphicallyInvalidatePrimitive_ForceEnd();
        }

        public void LayerVisibilityChanged(RT_PCB.TV7_LayerWrapper aLayer)
        {
            this.Implementation.LayerVisibilityChanged(aLayer);
        }

        public void DisplayUnitsChanged()
        {
            this.Implementation.DisplayUnitsChanged();
        }

        public void ViewConfigurationChanged()
        {
            this.Implementation.ViewConfigurationChanged();
        }

        public void SelectionFilterChanged(xPCBTypes.TSelectionFilterChangeSet aChanges)
        {
            this.Implementation.SelectionFilterChanged(aChanges);
        }

        public void CurrentLayerChanged()
        {
            this.Implementation.CurrentLayerChanged();
        }

        public void LayerSetsChanged()
        {
            this.Implementation.LayerSetsChanged();
        }

        public void NetColorOverrideChanged()
        {
            this.Implementation.NetColorOverrideChanged();
        }

        /// <summary>
        /// Begin, End and PropertyChanged for interactive processes each take the process type and
        /// a working object. The working object is forwarded as an untyped object without
        /// unwrapping.
        /// </summary>
        public void InteractiveProcessBegin(RT_InteractiveProcess.TInteractiveProcessType interactiveProcessType, object workingObject)
        {
            this.Implementation.InteractiveProcessBegin(interactiveProcessType, workingObject);
        }

        public void InteractiveProcessEnd(RT_InteractiveProcess.TInteractiveProcessType interactiveProcessType, object workingObject)
        {
            this.Implementation.InteractiveProcessEnd(interactiveProcessType, workingObject);
        }

        public void InteractiveProcessPropertyChanged(RT_InteractiveProcess.TInteractiveProcessType interactiveProcessType, object workingObject)
        {
            this.Implementation.InteractiveProcessPropertyChanged(interactiveProcessType, workingObject);
        }

        /// <summary>
        /// Unions are addressed by integer index only. No range or existence check happens here
        /// before UnionDelete, UnionAddPrimitive or UnionRemovePrimitive uses the index.
        /// </summary>
        public void UnionAdd(int aUnionIndex)
        {
            this.Implementation.UnionAdd(aUnionIndex);
        }

        public void UnionDelete(int aUnionIndex)
        {
            this.Implementation.UnionDelete(aUnionIndex);
        }

        public void UnionAddPrimitive(int aUnionIndex, Primitive aPrimitive)
        {
            this.Implementation.UnionAddPrimitive(aUnionIndex, (aPrimitive == null) ? null : (aPrimitive.Implementation));
        }

        public void UnionRemovePrimitive(int aUnionIndex, Primitive aPrimitive)
        {
            this.Implementation.UnionRemovePrimitive(aUnionIndex, (aPrimitive == null) ? null : (aPrimitive.Implementation));
        }

        public void BoardGridsAndGuidesChanged()
        {
            this.Implementation.BoardGridsAndGuidesChanged();
        }

        public void BoardFlipped()
        {
            this.Implementation.BoardFlipped();
        }

        public void BodyVisibilityChanged()
        {
            this.Implementation.BodyVisibilityChanged();
        }

        /// <summary>
        /// The notification code is an int passed as it is; its meaning is defined outside this
        /// class.
        /// </summary>
        public void RunAutoTraceTuningDialog(int aViewNotificationCode, Primitive aPrimitive)
        {
            this.Implementation.RunAutoTraceTuningDialog(aViewNotificationCode, (aPrimitive == null) ? null : (aPrimitive.Implementation));
        }

        public void UpdateActiveAndRestrictedLayers()
        {
            this.Implementation.UpdateActiveAndRestrictedLayers();
        }

        public void FootprintSelectionChanged()
        {
            this.Implementation.FootprintSelectionChanged();
        }

        public void DrillSymbolsChanged()
        {
            this.Implementation.DrillSymbolsChanged();
        }

        /// <summary>
        /// Casts the field on every access. A null field makes every method above throw
        /// NullReferenceException when it calls through the result.
        /// </summary>
        internal ViewManager_intf.IViewManagerImplementation Implementation
        {
            get
            {
                return (ViewManager_intf.IViewManagerImplementation)this.implementation;
            }
        }
    }
}
