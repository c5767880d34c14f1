/*
 * Wraps one PCB board document and the PCB server module for the board configuration views. It
 * exposes the layer stacks, layer sets and 2D/3D view configurations, enumerates and names layers,
 * and edits mechanical layer pairs. The constructor resolves the board and the module and throws
 * if either is missing. A postpone flag gates redraws: after PostponeRefreshAndModify, RefreshView
 * and RefreshViewAndSetModified do nothing until CommitRefreshAndModify clears the flag and
 * performs one refresh. Dispose drops the board, after which members guarded with board?. return
 * null, false or default values.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.GraphicalInterface;
using Melnotro.GraphicalViewConfigurationInterface;
using Melnotro.RT_ClientServerInterface;
using Basic;
using GraphicalInterface;
using GraphicalViewConfigurationInterface;
using PCBInterfaces;
using RT_ClientServerInterface;
using RT_PCB;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Models;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra;
public class BoardModel : IDisposable
{
    private IPCB_Board4 board;
    private IInternalOptions internalOptions;

    /// <summary>
    /// Set by PostponeRefreshAndModify and cleared only by CommitRefreshAndModify. While it is
    /// true, RefreshView and RefreshViewAndSetModified return without doing any work.
    /// </summary>
    private bool isRefreshAndModifyPostponed;
    
    public IPCB_BoardLayerSetManager2 LayerSetManager => board?.GetState_BoardLayerSetManager() as IPCB_BoardLayerSetManager2;

    public IPCB_LayerStack_V7 LayerStackV7 => board?.GetState_LayerStack_V7();
    
    public IPCB_LayerStack LayerStack => board?.GetState_LayerStack();

    public IPCB_MasterLayerStack2 MasterLayerStack => board?.GetState_MasterStack() as IPCB_MasterLayerStack2;

    public IPCBGraphicalViewInterface GraphicalInterface => board?.GetState_GraphicalView() as IPCBGraphicalViewInterface;


    /// <summary>
    /// The configuration of the view as it is now, which can be either 2D or 3D.
    /// </summary>
    public IPCBGraphicalViewConfiguration1 GraphicalConfiguration => GraphicalInterface?.GetState_ViewConfiguration();
    
    public IPCBSectionViewConfiguration SectionViewConfiguration => GraphicalConfiguration3D as IPCBSectionViewConfiguration;

    /// <summary>
    /// In a 3D view this is the current configuration; in a 2D view it is the last 3D configuration
    /// the view kept, so section view settings stay readable from 2D. It is null when there is no
    /// graphical view.
    /// </summary>
    public IPCBGraphicalViewConfiguration1 GraphicalConfiguration3D
    {
        get
        {
            if (GraphicalInterface == null)
            {
                return null;
            }
            
            return GraphicalInterface.Is3D() ? GraphicalConfiguration : GraphicalInterface.GetState_Last3DConfig();
        }
    }
    
    /// <summary>
    /// The mirror of GraphicalConfiguration3D: in 2D it returns the current configuration, and in
    /// 3D it returns the last 2D one. With no graphical view, is3D is false and
    /// GraphicalConfiguration is also null, so the result is null.
    /// </summary>
    public IPCBGraphicalViewConfiguration1 GraphicalConfiguration2D
    {
        get
        {
            var is3D = GraphicalInterface?.Is3D() ?? false;
            return is3D ? GraphicalInterface?.GetState_Last2DConfig() : GraphicalConfiguration;
        }
    }
    
    /// <summary>
    /// Reads and writes through the 3D configuration, even while the 2D view is active.
    /// </summary>
    public TSectionViewMode SectionViewState
    {
        get => SectionViewConfiguration.GetState_SectionViewMode();
        set => SectionViewConfiguration.SetState_SectionViewMode(value);
    }


    public IPCB_SystemOptions SystemOptions { get; }

    public ICommandLauncher CommandLauncher { get; }

    public IPCBViewConfigurationManager ViewConfigurationManager { get; }

    public IPCB_Board4 Board => board;

    public IPCB_Sheet PCBSheet => board?.GetState_PCBSheet();

    public bool IsPrintedElectronic => (board as IPCB_PrintedElectronics)?.IsPrintedElectronics() ?? false;
    
    /// <summary>
    /// pcbDoc must yield an IPCB_Board4, and the client must have a server module named "PCB";
    /// otherwise an ArgumentNullException is thrown. ViewConfigurationManager is null if the module
    /// does not implement that interface.
    /// </summary>
    public BoardModel(IPCBDocumentInterface pcbDoc)
    {
        board = pcbDoc.GetIBoard() as IPCB_Board4;
        if (board == null)
        {
            throw new ArgumentNullException("Cannot get IPCB_Board4");
        }
        
        
        var module = DXP.GlobalVars.Client.GetServerModuleByName("PCB");
        if (module == null)
        {
            throw new ArgumentNullException("Cannot get IServerModule");
        }
        
        this.internalOptions = DXP.GlobalVars.Client.GetInternalOptions();
        SystemOptions = (module as IPCB_ServerInterface).GetState_SystemOptions();
        CommandLauncher = (module as IPCBServerModule).GetCommandLauncher();
        ViewConfigurationManager = module as IPCBViewConfigurationManager;
    }
    
    
    ///<summary>
    ///should be called on the first time of value changing, it is not need to call subsequently
    ///</summary>
    public void PostponeRefreshAndModify() => isRefreshAndModifyPostponed = true;
    
    /// <summary>
    /// Does nothing while postponed. Otherwise it redraws, and it marks the document changed only
    /// when forceModified is true, so a plain call redraws without setting the modified state.
    /// </summary>
    public void RefreshViewAndSetModified(bool forceModified = false)
    {
        if (isRefreshAndModifyPostponed)
        {
            return;
        }

        RefreshView();
        if (forceModified)
        {
            SetModified();
        }
    }

    /// <summary>
    /// Clears the flag before delegating, because RefreshViewAndSetModified would otherwise return
    /// early. The redraw is therefore done once, however many changes were made while postponed.
    /// </summary>
    public void CommitRefreshAndModify(bool forceModified = false)
    {
        isRefreshAndModifyPostponed = false;
        RefreshViewAndSetModified(forceModified);
    }

    public void SetRouteToolPathLayer(TV7_Layer layer)
    {
        board?.SetState_RouteToolPathLayer(layer);
    }
    
    /// <summary>
    /// Rebuilds the view colours, updates the graphical view, then invalidates the board so it is
    /// repainted.
    /// </summary>
    public void RefreshView()
    {
        if (isRefreshAndModifyPostponed)
        {
            return;
        }

        GraphicalInterface.RebuildColors();
        UpdateView();
        board?.GraphicallyInvalidate();
    }
    
    public void FullUpdateView()
    {
        board?.ViewManager_FullUpdate();
    }
    
    public void UpdateView()
    {
        board?.Update_PCBGraphicalView(false, true);
    }

    public void SetModified()
    {
        board?.SetState_DocumentHasChanged();
    }
    
    public TV7_Layer CurrentLayer
    {
        // Without a board the getter returns a default TV7_Layer and the setter does nothing.
        get => board?.GetState_CurrentLayerV7() ?? new TV7_Layer();
        set => board?.SetState_CurrentLayerV7(value);
    }
    
    /// <summary>
    /// Lazily walks every layer of the given substack, starting from before the first entry.
    /// </summary>
    private IEnumerable<IPCB_LayerObject> GetStackLayers(IPCB_LayerStack stack)
    {
        var iterator = stack.Iterator();   
        iterator.SetBeforeFirst();
        while (iterator.Next())
        {
            yield return iterator.LayerObject();
        }
    }

    /// <summary>
    /// On boards whose master stack has more than one substack, overlay, solder mask and paste
    /// layers are looked up in substack 0. If exactly one layer object there has the same ID, its
    /// name wins. Failing that, a fixed name is chosen by partition; for example, a top overlay
    /// with no match gives "Top Overlay". All other cases fall through to board.LayerName.
    /// </summary>
    public string LayerName(TV7_Layer layer)
    {
        if (board == null)
        {
            return string.Empty;
        }

        var pcbLayer = new global::PCB.V7_Layer(layer);

        var masterStack = MasterLayerStack;
        if (masterStack is not null && masterStack.SubstackCount() > 1) // MultiLayer stack
        {
            if (pcbLayer.IsOverlayLayer() || pcbLayer.IsSolderMaskLayer() || pcbLayer.IsPasteMaskLayer())
            {
                var topLayerStack = masterStack.GetState_Substacks(0);
                // The query is lazy: Count() and FirstOrDefault() each walk the substack again.
                // Two or more matches count as no match, so the fixed names below are used
                // instead.
                var layerFound = GetStackLayers(topLayerStack).Where(x => layer.Equals(x.V7_LayerID()));
                IPCB_LayerObject layerObject = null; 
                if (layerFound.Count() == 1)
                {
                    layerObject = layerFound.FirstOrDefault();
                }

                if (layerObject is not null)
                {
                    return layerObject.GetState_LayerName();
                }

                switch (pcbLayer.LayerPartition())
                {
                    case TLayerPartition.eV7_TopOverlay: return "Top Overlay";
                    case TLayerPartition.eV7_BottomOverlay: return "Bottom Overlay";
                    case TLayerPartition.eV7_TopPaste: return "Top Paste";
                    case TLayerPartition.eV7_BottomPaste: return "Bottom Paste";
                    case TLayerPartition.eV7_TopSolder: return "Top Solder";
                    case TLayerPartition.eV7_BottomSolder: return "Bottom Solder";
                }
            }
        }
        
        return board?.LayerName(layer);
    }

    public bool IsLayerUsed(TV7_Layer layer)
    {
        return board?.GetState_LayerIsUsed(layer) ?? false;
    }

    public bool ClearLayer(TV7_Layer layer, bool silent = false)
    {
        return board?.ClearLayer(layer, silent) ?? false;
    }
    
    public bool CanClearLayerPair(TV7_Layer layerA, TV7_Layer layerB, bool silent = false)
    {
        return board?.CanClearLayerPair(layerA, layerB, silent) ?? false;
    }

    /// <summary>
    /// Lazily yields the layers from the board iterator but skips dielectric layers. Solder mask
    /// layers are kept even when IsDielectricLayer reports them.
    /// </summary>
    public IEnumerable<IPCB_LayerObject> GetAllLayers()
    {
        var layerIterator = GetLayerIterator();
        layerIterator.SetBeforeFirst();
        
        while (layerIterator.Next())
        {
            var layerObject = layerIterator.LayerObject();
            var layer = new global::PCB.V7_Layer(layerObject.V7_LayerID());

            var isDielectricLayer = layer.IsDielectricLayer() && !layer.IsSolderMaskLayer();

            // skip dielectric layers
            if (isDielectricLayer)
            {
                continue;
            }

            yield return layerObject;
        }
    }

    /// <summary>
    /// The configuration is read once, when enumeration begins. A layer is yielded only if its
    /// toggle is on and its tab can be shown in the current view; dielectric layers are not
    /// filtered here.
    /// </summary>
    public IEnumerable<IPCB_LayerObject> GetAllVisibleLayers()
    {
        var graphicalConfiguration = GraphicalConfiguration;
        var layerIterator = GetLayerIterator();
        layerIterator.SetBeforeFirst();
        
        while (layerIterator.Next())
        {
            var layerObject = layerIterator.LayerObject();
            var layerId = layerObject.V7_LayerID();
            var isCheckedLayer = graphicalConfiguration.GetState_ToggleLayers(layerId);
            var isLayerTabShown = graphicalConfiguration.CanShowLayerTabForCurrentView(board, layerId);
            
            if (!isCheckedLayer || !isLayerTabShown)
            {
                continue;
            }
            
            yield return layerObject;
        }
    }

    /// <summary>
    /// For each mechanical pair of kind 3D body, 3D with multiple choice, or STEP model, both
    /// layers are looked up as mechanical layers in the V7 stack. Each one is then renamed after
    /// the layer that GetMatchedLayer finds in the pair's substack for its kind. Layers whose kind
    /// has no match keep their names.
    /// </summary>
    internal void SyncMechanicalLayersNameFromLSM()
    {
        var mechPairs = this.GetMechanicalLayerPairs();
        var count = mechPairs.Count();
        for (var i = 0; i < count; i++)
        {
            var layerStackId = mechPairs.GetState_LayerPairLayerStackID(i);
            var pair = mechPairs.GetState_LayerPair(i);
            var pairKind = mechPairs.GetState_LayerPairKind(i);

            // break lets the three listed kinds go on to the renaming below; continue in default
            // skips to the next pair of the for loop.
            switch (pairKind)
            {
                case TMechanicalLayerPairKind.mlp3DBody:
                case TMechanicalLayerPairKind.eMechPairKind3DWithMultipleChoice:
                case TMechanicalLayerPairKind.eMechPairKindStepModel:
                    break;
                default:
                    continue;
            }
            
            var layerObject1 = LayerStackV7.GetState_LayerObject_V7(pair.Layer1) as IPCB_MechanicalLayer;
            var layerObject2 = LayerStackV7.GetState_LayerObject_V7(pair.Layer2) as IPCB_MechanicalLayer;
            if (layerObject1 == null || layerObject2 == null)
            {
                // The pair is skipped if either side is not a mechanical layer.
                continue;
            }
            
            var mechLayer1FromLSM = GetMatchedLayer(layerStackId, layerObject1.GetState_Kind());
            if (mechLayer1FromLSM != null)
            {
                layerObject1.SetState_LayerName(mechLayer1FromLSM.GetState_LayerName());
            }
            var mechLayer2FromLSM = GetMatchedLayer(layerStackId, layerObject2.GetState_Kind());
            if (mechLayer2FromLSM != null)
            {
                layerObject2.SetState_LayerName(mechLayer2FromLSM.GetState_LayerName());
            }
        }
    }
    
    public IEnumerable<IPCB_LayerObject> GetMechanicalLayers()
    {
        var layerIterator = board?.MechanicalLayerIterator();
        while (layerIterator.Next())
        { 
            var layerObject = layerIterator.LayerObject();
            yield return layerObject;
        }
    }
    
    /// <summary>
    /// Consumes the caller's iterator from its current position without resetting it. A layer is
    /// yielded only if its PcbHelper category is in categories, so an empty categories array yields
    /// nothing.
    /// </summary>
    public IEnumerable<IPCB_LayerObject> GetLayersByCategory(IPCB_LayerObjectIterator iterator, params TLayerCategory[] categories)
    {
        while (iterator.Next())
        {           
            var category = Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra.PcbHelper.GetLayerCategory(new global::PCB.V7_Layer(iterator.Layer()));
            if (!categories.Contains(category))
            {
                continue;
            }
            
            var layerObject = iterator.LayerObject();
            yield return layerObject;
        }
    }

    /// <summary>
    /// Maps the top and bottom overlay, solder and paste mechanical kinds to the matching V6 layer
    /// of the substack with stackID. It returns null when that stack is not found or the kind is
    /// any other.
    /// </summary>
    internal IPCB_LayerObject GetMatchedLayer(string stackID, TMechanicalLayerKind mechLayerKind)
    {
        IPCB_LayerObject retLayer = null;

        var mechLayerStack = GetLayerStackById(stackID);
        if (mechLayerStack == null)
        {
            return retLayer;
        }
        switch (mechLayerKind)
        {
            case TMechanicalLayerKind.mlOverlayTop:
                retLayer = mechLayerStack.LayerObject(TV6_Layer.eV6_TopOverlay);
                break;
            case TMechanicalLayerKind.mlOverlayBottom:
                retLayer = mechLayerStack.LayerObject(TV6_Layer.eV6_BottomOverlay);
                break;
            case TMechanicalLayerKind.mlSolderTop:
                retLayer = mechLayerStack.LayerObject(TV6_Layer.eV6_TopSolder);
                break;
            case TMechanicalLayerKind.mlSolderBottom:
                retLayer = mechLayerStack.LayerObject(TV6_Layer.eV6_BottomSolder);
                break;
            case TMechanicalLayerKind.mlPasteTop:
                retLayer = mechLayerStack.LayerObject(TV6_Layer.eV6_TopPaste);
                break;
            case TMechanicalLayerKind.mlPasteBottom:
                retLayer = mechLayerStack.LayerObject(TV6_Layer.eV6_BottomPaste);
                break;                
            default:
                break;
        }

        return retLayer;
    }
    
    public IPCB_LayerObjectIterator GetLayerIterator()
    {
        return board?.LayerIterator();
    }
    
    public IPCB_LayerObjectIterator GetLayerIterator_IncludeNonEditable()
    {
        return board?.LayerIterator_IncludeNonEditable();
    }
    
    /// <summary>
    /// Converts the constant to V7 layer data and looks it up in the board's layer stack.
    /// </summary>
    public IPCB_LayerObject GetLayerByConstant(TLayerConstant layerConstant)
    {
        return board?.GetState_LayerStack().LayerObject(new global::PCB.V7_Layer(layerConstant).Data);
    }
    
    public IEnumerable<IPCB_LayerObject> GetStackLayers()
    {
        var iterator = LayerStack.Iterator();
        iterator.SetBeforeFirst();
        while (iterator.Next()) 
        {
            var layerObject = iterator.LayerObject();
            yield return layerObject;
        }
    }

    /// <summary>
    /// The count is read once when enumeration starts, and sets are fetched by index from 0 to
    /// count-1. An entry that is not an IPCB_BoardLayerSet2 is yielded as null.
    /// </summary>
    public IEnumerable<IPCB_BoardLayerSet2> GetLayerSets()
    {
        var nLayerSet = LayerSetManager.GetState_Count();
        for (int i =0; i < nLayerSet; i++)
        {
            var set = LayerSetManager.GetState_LayerSetByIndex(i) as IPCB_BoardLayerSet2;
            yield return set;
        }
    }
    
    public IPCB_MechanicalLayerPairs GetMechanicalLayerPairs()
    {
        return board?.GetState_MechanicalPairs();
    }
    
    public bool RemoveMechanicalLayerPair(TV7_Layer layer1, TV7_Layer layer2)
    {
        return GetMechanicalLayerPairs().RemovePair(layer1, layer2);
    }
    
    /// <summary>
    /// With separate component layers enabled, the pair goes to an explicit stack: the board stack
    /// when the master stack has at most one substack (stackId is then unused), otherwise the
    /// substack with stackId. With the option disabled, AddPair is used and stackId is ignored. The
    /// return value is the pair's index in the collection.
    /// </summary>
    public int AddMechanicalLayerPair(string stackId, TV7_Layer layer1, TV7_Layer layer2)
    {
        var mechPairs = GetMechanicalLayerPairs();
        if (EnableSeparateComponentLayers)
        {
            IPCB_LayerStack targetStack = null;
            if (MasterLayerStack.SubstackCount() <= 1)
            {
                // single mech layer stack
                targetStack = board?.GetState_LayerStack();
            }
            else
            {
                targetStack = GetLayerStackById(stackId);
            }
            
            return mechPairs.AddPairToStack(targetStack, layer1, layer2);
        }

        return mechPairs.AddPair(layer1, layer2);
    }
    
    /// <summary>
    /// Adds the pair through the other overload, then sets the kind at the index that overload
    /// returned.
    /// </summary>
    public int AddMechanicalLayerPair(string stackId, TV7_Layer layer1, TV7_Layer layer2, TMechanicalLayerPairKind layerPairKind)
    {
        var mechPairs = GetMechanicalLayerPairs();
        
        var index = AddMechanicalLayerPair(stackId, layer1, layer2);
        mechPairs.SetState_LayerPairKind(index, layerPairKind);
        
        return index;
    }
    
    /// <summary>
    /// A mechanical layer is available only if it is non-null, is not the route tool path layer,
    /// and is not used by any mechanical pair.
    /// </summary>
    public bool IsMechanicalLayerAvailable(IPCB_MechanicalLayer pcbMechLayer)
    {
        return pcbMechLayer != null && !this.IsRouteToolPathLayer(pcbMechLayer.V7_LayerID())
            && !this.GetMechanicalLayerPairs().LayerUsed(pcbMechLayer.V7_LayerID());
    }
    
    /// <summary>
    /// Includes non-editable layers and returns the first available mechanical layer in iterator
    /// order, or null if there is none.
    /// </summary>
    public IPCB_MechanicalLayer GetFirstAvailableMechanicalLayer()
    {
        var layerIterator = this.GetLayerIterator_IncludeNonEditable();
        layerIterator.AddFilter_MechanicalLayers();
        while (layerIterator.Next())
        {
            var pcbMechLayer = layerIterator.LayerObject() as IPCB_MechanicalLayer;
            if (this.IsMechanicalLayerAvailable(pcbMechLayer))
            {
                return pcbMechLayer;
            }
        }

        return null;
    }

    /// <summary>
    /// A stored route tool path ID of 0 is treated as no layer, so no layer matches it; otherwise
    /// the two IDs are compared.
    /// </summary>
    public bool IsRouteToolPathLayer(TV7_Layer layer)
    {
        if (board == null)
        {
            return false;
        }

        var stateRouteToolPathLayerID = board?.GetState_RouteToolPathLayer().ID;
        return (stateRouteToolPathLayerID != 0) && (layer.ID == stateRouteToolPathLayerID);
    }

    public string FileName => board?.GetState_FileName();

    public bool IsLibrary => board?.GetState_IsLibrary() ?? false;

    /// <summary>
    /// Chooses which path AddMechanicalLayerPair takes.
    /// </summary>
    public bool EnableSeparateComponentLayers
    {
        get => board?.GetState_SeparateComponentLayers() ?? false;
        set => board?.SetState_SeparateComponentLayers(value);
    }

    public void UpdateCurrentLayerSet()
    {
        board?.LayerSetsManager_UpdateCurrentLayerSet();
    }
    
    /// <summary>
    /// Only drops the board reference. Later calls to board?.-guarded members return null, false or
    /// defaults.
    /// </summary>
    public void Dispose()
    {
        board = null;
    }
    
    /// <summary>
    /// Gives the same result as the IsPrintedElectronic property.
    /// </summary>
    public bool IsPrintedElectronics()
    {
        return (Board as IPCB_PrintedElectronics)?.IsPrintedElectronics() ?? false;
    }

    /// <summary>
    /// Returns the layer's own stack ID, falling back to the board stack's ID when the layer is
    /// null or has no stack.
    /// </summary>
    public string GetStackIdentity(IPCB_LayerObject layer)
    {
        return layer?.LayerStack()?.Id() ?? board?.GetState_LayerStack()?.Id();
    }
    
    /// <summary>
    /// Falls back to "Board Layer Stack" when the layer is null, has no stack, or its stack has no
    /// name.
    /// </summary>
    public string GetStackName(IPCB_LayerObject layer)
    {
        return layer?.LayerStack()?.GetState_Name() ?? "Board Layer Stack";
    }
    
    public string GetStackName(string stackID)
    {
        var layerStack = GetLayerStackById(stackID);
        return layerStack?.GetState_Name() ?? "Board Layer Stack";
    }
    
    /// <summary>
    /// Returns null when there is no board or no master stack.
    /// </summary>
    public IPCB_LayerStack GetLayerStackById(string stackID)
    {
        var masterStack = board?.GetState_MasterStack();
        return masterStack?.GetSubstack(stackID);
    }
    
    public string GetExtendedName(IPCB_LayerObject layer)
    {
        return layer.GetState_LayerDisplayName(TLayerNameDisplayMode.eLayerNameDisplay_Long);
    }

    public bool CanClearLayer(TV7_Layer layer, bool silent = false)
    {
        return board?.CanClearLayer(layer, silent) ?? false;
    }
    
    /// <summary>
    /// Like SectionViewState, this goes through the 3D configuration.
    /// </summary>
    public bool IsInvertCuttout
    {
        get => SectionViewConfiguration.GetState_SectionViewInverted();
        set => SectionViewConfiguration.SetState_SectionViewInverted(value);
    }

    /// <summary>
    /// True only when the internal feature flag "PCB.SectionView" reads true (it defaults to false,
    /// and is false when the options are missing) and the document is not a library.
    /// </summary>
    public bool IsSectionViewAvailable => (internalOptions?.ReadFeatureBoolean("PCB.SectionView", false) ?? false) && !IsLibrary;
    
    /// <summary>
    /// Each enumeration lazily creates three new option objects, with indices 0, 1 and 2 for the X,
    /// Y and Z planes; each can be disabled.
    /// </summary>
    public IEnumerable<SectionViewPlaneOptionsDataObject> GetSectionPlaneOption()
    {
        yield return new SectionViewPlaneOptionsDataObject(this, 0) { CanDisable = true, Name = "Plane X" };
        yield return new SectionViewPlaneOptionsDataObject(this, 1) { CanDisable = true, Name = "Plane Y" };
        yield return new SectionViewPlaneOptionsDataObject(this, 2) { CanDisable = true, Name = "Plane Z" };
    }

    /// <summary>
    /// True when the board supports IPCB_Board2Ex and returns a wirebond template manager.
    /// </summary>
    public bool IsWirebondingAvailable => (board as IPCB_Board2Ex)?.GetWirebondTemplatesManager() != null;
}
