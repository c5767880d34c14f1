/*
 * Wraps PCB API queries for callers: it finds the object classes a net, differential pair, signal
 * or other primitive belongs to, lists board layers by kind while dropping layers the board's
 * graphical view configuration forbids, looks up pad/via templates, nets and drill pairs, and
 * orders drill pairs for display. Most public methods first check the board with IsBoardAlive and
 * return an empty result, null or "N/A" when that check fails. The class lookups walk the board's
 * class objects with a board iterator that is destroyed in a finally block. Class objects and
 * layer iterators are wrapped in ComObjectReleaser so they are released when their scope ends.
 * PcbLayerHelper adds extension methods that read a drill pair's start and stop layers as V7 layer
 * IDs.
 */
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes.Utils;
using Melnotro.Edp.Interfaces.DataHelpers;
using Basic;
using DXP;
using GraphicalViewConfigurationInterface;
using PCBInterfaces;
using RT_EDIF;
using RT_PCB;
using SimulationInterfaces;
using SysVarInterfaces;

namespace Melnotro.Edp.Classes.DataHelpers;

public class PcbHelperService : IPcbHelperService
{

	#region Service checkers

	/// <summary>
	/// Text returned by the class-name lookups when the board or primitive is not alive, or when no
	/// matching class is found.
	/// </summary>
	private const String NotAvailable = "N/A";

    /// <summary>
    /// Method checks, that board exists (not null) 
    /// and underlaing C++ object is alive
    /// </summary>
    /// <param name="board">IPCB_Board to check</param>
    /// <returns></returns>
    public static bool IsBoardAlive(IPCB_Board board)
    {
        // The null check comes first so that I_ObjectAddress is never called on a null reference.
        // A zero address means the wrapper no longer refers to a native object.
        return board != null && !(board.I_ObjectAddress() == IntPtr.Zero);
    }

    /// <summary>
    /// Method checks, that primitive exists (not null) 
    /// and underlaing C++ object is alive
    /// </summary>
    /// <param name="primitive">IPCB_Primitive to check</param>
    /// <returns></returns>
    public static bool IsPrimitiveAlive(IPCB_Primitive primitive)
    {
	    return primitive != null && !(primitive.I_ObjectAddress() == IntPtr.Zero);
    }
    
    /// <summary>
    /// Method checks, that primitive exists(not null), 
    /// underlaing C++ object is alive
    /// and primitive is in board
    /// </summary>
    /// <param name="primitive">IPCB_Primitive to check</param>
    /// <returns></returns>
    public static bool IsPrimitiveInBoardAlive(IPCB_Primitive primitive)
    {
	    // Being alive is not enough here: the primitive must also report that it is placed in the
	    // board.
	    return IsPrimitiveAlive(primitive) && primitive.GetState_InBoard();
    }

    #endregion

    #region Class
    
    /// <summary>
    /// Collects the display names of every non-super net class that contains the net and joins them
    /// with ", ". For example, membership in classes A and B gives "A, B", and no membership gives
    /// "N/A".
    /// </summary>
    public String GetClassNamesForNet(IPCB_Net net, IPCB_Board board)
    {
	    String classNames = null;
	    if (IsPrimitiveAlive(net) && IsBoardAlive(board))
	    {
		    List<String> names = new List<String>();
		    IPCB_BoardIterator iterator = board.BoardIterator_Create();
		    try
		    {
			    // Restricts the iterator to class objects across all layers, so the loop only
			    // visits classes and not ordinary primitives.
			    iterator.AddFilter_ObjectSet(new TObjectSet(TObjectId.eClassObject));
			    iterator.AddFilter_AllLayers();
			    for (IPCB_Primitive prim = iterator.FirstPCBObject(); prim != null; prim = iterator.NextPCBObject())
			    {
				    using ComObjectReleaser releaser = new ComObjectReleaser(prim);
				    if (prim is IPCB_ObjectClass2 objectClass)
				    {
					    using ComObjectReleaser classReleaser = new ComObjectReleaser(objectClass);
					    // Only classes of the net member kind are asked about membership, and
					    // classes flagged as super classes are skipped.
					    if (objectClass.GetState_MemberKind() == TClassMemberKind.eClassMemberKind_Net &&
					        !objectClass.GetState_SuperClass() &&
					        objectClass.IsMember_IPCB_ObjectClass2(net))
					    {
						    names.Add(objectClass.GetState_DisplayName());
					    }
				    }
			    }
		    }
		    finally
		    {
			    // Runs even if a PCB call throws, so the board's iterator is always handed back.
			    board.BoardIterator_Destroy(ref iterator);
		    }

		    classNames = String.Join(", ", names);
	    }

	    // An empty name list joins to an empty string, which also falls through to "N/A".
	    if (!String.IsNullOrEmpty(classNames))
	    {
		    return classNames;
	    }

	    return NotAvailable;
    }

    /// <summary>
    /// General form of GetClassNamesForNet for any member kind. When addSuperClasses is true, super
    /// classes are included too.
    /// </summary>
    public String GetClassNamesForPrimitive(IPCB_Primitive primitive, TClassMemberKind memberKind, IPCB_Board board, bool addSuperClasses = false)
    {
	    String classNames = null;
	    if (IsPrimitiveAlive(primitive) && IsBoardAlive(board))
	    {
		    List<String> names = new List<String>();
		    IPCB_BoardIterator iterator = board.BoardIterator_Create();
		    try
		    {
			    iterator.AddFilter_ObjectSet(new TObjectSet(TObjectId.eClassObject));
			    iterator.AddFilter_AllLayers();
			    for (IPCB_Primitive prim = iterator.FirstPCBObject(); prim != null; prim = iterator.NextPCBObject())
			    {
				    using ComObjectReleaser releaser = new ComObjectReleaser(prim);
				    if (prim is IPCB_ObjectClass2 objectClass)
				    {
					    using ComObjectReleaser classReleaser = new ComObjectReleaser(objectClass);
					    
					    // The member kind is checked first, so membership is only tested against
					    // classes of the requested kind.
					    if (objectClass.GetState_MemberKind() == memberKind)
					    {
						    if (addSuperClasses || !objectClass.GetState_SuperClass())
						    {
							    if (objectClass.IsMember_IPCB_ObjectClass2(primitive))
							    {
								    names.Add(objectClass.GetState_DisplayName());
							    }
						    }
					    }
				    }
			    }
		    }
		    finally
		    {
			    board.BoardIterator_Destroy(ref iterator);
		    }

		    classNames = String.Join(", ", names);
	    }

	    if (!String.IsNullOrEmpty(classNames))
	    {
		    return classNames;
	    }

	    return NotAvailable;
    }
    
    /// <summary>
    /// Returns only the first matching class name in iterator order, not all of them.
    /// </summary>
    public String GetClassNameForNet(IPCB_Net net, IPCB_Board board)
    {
	    return GetClassNameForPrimitive(net, TClassMemberKind.eClassMemberKind_Net, board);
    }
    
    public String GetClassNameForDiffPair(IPCB_DifferentialPair diffPair, IPCB_Board board)
    {
	    return GetClassNameForPrimitive(diffPair, TClassMemberKind.eClassMemberKind_DifferentialPair, board);
    }

    /// <summary>
    /// A pin pair is not itself a primitive, so it is converted with CastToPrimitive before the
    /// class lookup.
    /// </summary>
    public String GetClassNameForSignal(IPCB_PinPair signal, IPCB_Board board)
    {
	    return GetClassNameForPrimitive(signal.CastToPrimitive(), TClassMemberKind.eClassMemberKind_Signal, board);
    }
    
    /// <summary>
    /// Same walk as GetClassNamesForPrimitive, but it stops at the first class that matches.
    /// </summary>
    private String GetClassNameForPrimitive(IPCB_Primitive primitive, TClassMemberKind memberKind, IPCB_Board board, bool addSuperClasses = false)
    {
	    if (IsPrimitiveAlive(primitive) && IsBoardAlive(board))
	    {
		    IPCB_BoardIterator iterator = board.BoardIterator_Create();
		    try
		    {
			    iterator.AddFilter_ObjectSet(new TObjectSet(TObjectId.eClassObject));
			    iterator.AddFilter_AllLayers();
			    for (IPCB_Primitive prim = iterator.FirstPCBObject(); prim != null; prim = iterator.NextPCBObject())
			    {
				    using ComObjectReleaser releaser = new ComObjectReleaser(prim);
				    if (prim is IPCB_ObjectClass2 objectClass)
				    {
					    using ComObjectReleaser classReleaser = new ComObjectReleaser(objectClass);
					    
					    if (objectClass.GetState_MemberKind() == memberKind)
					    {
						    if (addSuperClasses || !objectClass.GetState_SuperClass())
						    {
							    if (objectClass.IsMember_IPCB_ObjectClass2(primitive))
							    {
								    // Returning from inside the try still runs the finally block,
								    // so the iterator is destroyed on the early exit too.
								    return objectClass.GetState_DisplayName();
							    }
						    }
					    }
				    }
			    }
		    }
		    finally
		    {
			    board.BoardIterator_Destroy(ref iterator);
		    }
	    }

	    return NotAvailable;
    }
    
    /// <summary>
    /// Answers several membership questions in one pass over the board's classes, with one
    /// primitive per member kind. Each class is tested only against the primitive registered for
    /// its own kind.
    /// </summary>
    public Dictionary<TClassMemberKind, List<String>> GetClassNamesForPrimitives(IPCB_Board board, Dictionary<TClassMemberKind, IPCB_Primitive> primitives, bool addSuperClasses = false)
    {
	    Dictionary<TClassMemberKind, List<String>> result = new Dictionary<TClassMemberKind, List<String>>();
	    foreach (TClassMemberKind memberKind in primitives.Keys)
	    {
		    result.Add(memberKind, new List<String>()); // Startup init empty lists for all memberKinds from parameters 
	    }

	    // Because the lists are created before this check, every requested kind has an entry in
	    // the result, possibly empty, even when the board is not alive.
	    if (!IsBoardAlive(board) || primitives.Count == 0) return result;

	    IPCB_BoardIterator iterator = board.BoardIterator_Create();
	    try
	    {
		    iterator.AddFilter_ObjectSet(new TObjectSet(TObjectId.eClassObject));
		    iterator.AddFilter_AllLayers();
		    for (IPCB_Primitive prim = iterator.FirstPCBObject(); prim != null; prim = iterator.NextPCBObject())
		    {
			    if (prim is IPCB_ObjectClass2 objectClass)
			    {
				    using ComObjectReleaser releaser = new ComObjectReleaser(objectClass);
				    TClassMemberKind memberKind = objectClass.GetState_MemberKind();
				    
				    if (addSuperClasses || !objectClass.GetState_SuperClass())
				    {
					    // Classes whose kind was not requested are skipped before the dictionary
					    // is indexed, which avoids a KeyNotFoundException.
					    if (primitives.ContainsKey(memberKind) &&
					        objectClass.IsMember_IPCB_ObjectClass2(primitives[memberKind]))
					    {
						    result[memberKind].Add(objectClass.GetState_DisplayName());
					    }
				    }
			    }
		    }
	    }
	    finally
	    {
		    board.BoardIterator_Destroy(ref iterator);
	    }

	    return result;
    }

    #endregion

    #region Layer

    /// <summary>
    /// Get list of all defined signal layers.
    /// </summary>
    /// <param name="board">Board.</param>
    /// <param name="singleLayerModeComponentLayers"></param>
    /// <returns>List of all defined signal layers.</returns>
    public IEnumerable<IPCB_LayerObject> GetSignalLayers(IPCB_Board board, bool singleLayerModeComponentLayers = false)
    {
	    // Returns an empty sequence for a dead board. Otherwise it builds the list eagerly, so the
	    // iterator is released before the caller reads the result.
	    if (!IsBoardAlive(board)) return Enumerable.Empty<IPCB_LayerObject>();

	    var layers = new List<IPCB_LayerObject>();
	    IPCB_LayerObjectIterator layerIterator = board.SignalLayerIterator();

	    // When requested, the iterator is told not to limit itself to single-layer mode before
	    // iteration starts.
	    if (singleLayerModeComponentLayers)
		    (layerIterator as IPCB_LayerObjectIterator_LayerUsage).SetState_UseInSingleLayerMode(false);

	    using ComObjectReleaser releaser = new ComObjectReleaser(layerIterator);
	    // The iterator must be positioned before the first layer; each Next call then advances it
	    // and reports whether a layer is available.
	    layerIterator.SetBeforeFirst();
	    while (layerIterator.Next())
	    {
		    // A layer is dropped when the board's graphical view configuration is of the expected
		    // type and lists the layer's V7 ID as forbidden. If the configuration is of another
		    // type, nothing is filtered.
		    if ((board as IPCB_Board2).GetState_GraphicalViewConfiguration() is IPCBGraphicalViewConfiguration1
			    graphicalViewConfiguration &&
			    graphicalViewConfiguration.GetState_ForbiddenLayers()
				    .Contains(layerIterator.LayerObject().V7_LayerID())) continue;

		    layers.Add(layerIterator.LayerObject());
	    }

	    return layers;
    }
    
    /// <summary>
    /// Get list of all defined internal plane layers.
    /// </summary>
    /// <param name="board">Board.</param>
    /// <returns>List of all defined internal plane layers.</returns>
    public IEnumerable<IPCB_LayerObject> GetInternalPlaneLayers(IPCB_Board board)
    {
	    if (!IsBoardAlive(board)) return Enumerable.Empty<IPCB_LayerObject>();

	    var layers = new List<IPCB_LayerObject>();
	    // Same forbidden-layer filtering as GetSignalLayers, applied to the internal plane layers.
	    IPCB_LayerObjectIterator layerIterator = board.InternalPlaneLayerIterator();
	    using ComObjectReleaser releaser = new ComObjectReleaser(layerIterator);
	    layerIterator.SetBeforeFirst();
	    while (layerIterator.Next())
	    {
		    if ((board as IPCB_Board2).GetState_GraphicalViewConfiguration() is IPCBGraphicalViewConfiguration1
			    graphicalViewConfiguration &&
			    graphicalViewConfiguration.GetState_ForbiddenLayers()
				    .Contains(layerIterator.LayerObject().V7_LayerID())) continue;
		    layers.Add(layerIterator.LayerObject());
	    }

	    return layers;
    }
    
    /// <summary>
    /// Get list of all defined electrical layers.
    /// </summary>
    /// <param name="board">Board.</param>
    /// <returns>List of all defined electrical layers.</returns>
    public IEnumerable<IPCB_LayerObject> GetElectricalLayers(IPCB_Board board)
    {
	    if (!IsBoardAlive(board)) return Enumerable.Empty<IPCB_LayerObject>();

	    var layers = new List<IPCB_LayerObject>();
	    // Same forbidden-layer filtering, applied to the electrical layer iterator.
	    IPCB_LayerObjectIterator layerIterator = board.ElectricalLayerIterator();
	    using ComObjectReleaser releaser = new ComObjectReleaser(layerIterator);
	    layerIterator.SetBeforeFirst();
	    while (layerIterator.Next())
	    {
		    if ((board as IPCB_Board2).GetState_GraphicalViewConfiguration() is IPCBGraphicalViewConfiguration1
			    graphicalViewConfiguration &&
			    graphicalViewConfiguration.GetState_ForbiddenLayers()
				    .Contains(layerIterator.LayerObject().V7_LayerID())) continue;

		    layers.Add(layerIterator.LayerObject());
	    }

	    return layers;
    }

    /// <summary>
    /// Get list of all defined mechanical layers.
    /// </summary>
    /// <param name="board">Board.</param>
    /// <returns>List of all defined mechanical layers.</returns>
    public IEnumerable<IPCB_LayerObject> GetMechanicalLayers(IPCB_Board board)
    {
	    if (!IsBoardAlive(board)) return Enumerable.Empty<IPCB_LayerObject>();

	    var layers = new List<IPCB_LayerObject>();
	    // Same forbidden-layer filtering, applied to the mechanical layer iterator.
	    IPCB_LayerObjectIterator layerIterator = board.MechanicalLayerIterator();
	    using ComObjectReleaser releaser = new ComObjectReleaser(layerIterator);
	    layerIterator.SetBeforeFirst();
	    while (layerIterator.Next())
	    {
		    if ((board as IPCB_Board2).GetState_GraphicalViewConfiguration() is IPCBGraphicalViewConfiguration1
			    graphicalViewConfiguration &&
			    graphicalViewConfiguration.GetState_ForbiddenLayers()
				    .Contains(layerIterator.LayerObject().V7_LayerID())) continue;
		    layers.Add(layerIterator.LayerObject());
	    }

	    return layers;
    }
    
    /// <summary>
    /// Get list of free mechanical layers.
    /// </summary>
    /// <param name="board">Board.</param>
    /// <returns>List of free mechanical layers.</returns>
    public IEnumerable<IPCB_LayerObject> GetFreeMechanicalLayers(IPCB_Board board)
    {
	    // This is an iterator method, so nothing runs until the caller enumerates. The releaser is
	    // disposed when enumeration ends or the enumerator is disposed.
	    if (!IsBoardAlive(board)) yield break;

	    IPCB_LayerObjectIterator layerIterator = board.LayerIterator_IncludeNonEditable();
	    using ComObjectReleaser releaser = new ComObjectReleaser(layerIterator);
	    layerIterator.SetBeforeFirst();
	    while (layerIterator.Next())
	    {
		    // Only mechanical layers whose enabled flag is false are yielded; every other layer,
		    // including enabled mechanical layers, is skipped.
		    if (!(layerIterator.LayerObject() is IPCB_MechanicalLayer mechLayer &&
		          !mechLayer.GetState_MechLayerEnabled())) continue;

		    yield return mechLayer;
	    }
    }

    /// <summary>
    /// Get list of all defined signal and mechanical layers in order of defining in display manager dialog.
    /// </summary>
    /// <param name="board">Board.</param>
    /// <param name="includeKeepout"></param>
    /// <returns>List of layers in display order.</returns>
    public IEnumerable<IPCB_LayerObject> GetLayersInDisplayOrder(IPCB_Board board, bool includeKeepout = false)
    {
        // The result is electrical layers first, then mechanical layers, then miscellaneous
        // layers, each group in its iterator's order.
        if (!IsBoardAlive(board)) return Enumerable.Empty<IPCB_LayerObject>();
        var layers = new List<IPCB_LayerObject>();
        
        // Electrical and mechanical layers come from the helpers above, so forbidden layers are
        // already removed from them; the miscellaneous layers below are not filtered that way.
        layers.AddRange(GetElectricalLayers(board));
        layers.AddRange(GetMechanicalLayers(board));
        
        var layerIterator = board.LayerIterator();
        using (new ComObjectReleaser(layerIterator))
        {
	        layerIterator.AddFilter_MiscLayers();	
	        layerIterator.SetBeforeFirst();
	        while (layerIterator.Next())
	        {
		        var layer = layerIterator.LayerObject();
		        // The keep-out layer is left out unless includeKeepout is true.
		        if (!includeKeepout && layer.V6_LayerID() == TV6_Layer.eV6_KeepOutLayer) continue;
		        layers.Add(layer);
	        }
        }	    

        return layers;
    }
    
    /// <summary>
    /// Gets a list of misc layers.
    /// </summary>
    /// <param name="board"></param>
    /// <param name="includeKeepout"></param>
    /// <returns>List of misc layers.</returns>
    public IEnumerable<IPCB_LayerObject> GetMiscLayers(IPCB_Board board, bool includeKeepout = false)
    {
	    // Returns the same miscellaneous-layer tail that GetLayersInDisplayOrder appends, without
	    // the electrical and mechanical layers.
	    if (!IsBoardAlive(board)) return Enumerable.Empty<IPCB_LayerObject>();
	    var layers = new List<IPCB_LayerObject>();
	    var layerIterator = board.LayerIterator();
	    using (new ComObjectReleaser(layerIterator))
	    {
		    layerIterator.AddFilter_MiscLayers();	
		    layerIterator.SetBeforeFirst();
		    while (layerIterator.Next())
		    {
			    var layer = layerIterator.LayerObject();
			    if (!includeKeepout && layer.V6_LayerID() == TV6_Layer.eV6_KeepOutLayer) continue;
			    layers.Add(layer);
		    }
	    }	    
	    
	    return layers;
    }

    /// <summary>
    /// Scans the miscellaneous layers and returns the first one whose V6 ID is the keep-out layer.
    /// It returns null if there is none or the board is dead.
    /// </summary>
    public IPCB_LayerObject GetKeepoutLayer(IPCB_Board board)
    {
	    if (!IsBoardAlive(board)) return null;
	    var layerIterator = board.LayerIterator();
	    using (new ComObjectReleaser(layerIterator))
	    {
		    layerIterator.AddFilter_MiscLayers();	
		    layerIterator.SetBeforeFirst();
		    while (layerIterator.Next())
		    {
			    var layer = layerIterator.LayerObject();
			    if (layer.V6_LayerID() is TV6_Layer.eV6_KeepOutLayer)
			    {
				    return layer;
			    }
		    }
	    }      

	    return null;
    }

    /// <summary>
    /// Opens Layer Stack Manager dialog.
    /// </summary>
    /// <param name="parameters">Dialog parameters.</param>
    public void OpenLayerStackManagerDialog(string parameters = null)
    {
        var clientView = GlobalVars.Client.GetCurrentView();
        // Sends the command to the layer stack manager module for the current view. Parameters are
        // passed by ref, as the router call requires, and may be null.
        DXP.Utils.MessageRouterSendCommandToModule("LayerStackManager:OpenPcbLayerStack", ref parameters, clientView);
    }
    
    #endregion
    
    #region Pad and vias

    /// <summary>
    /// Gets pad via library, find template by id and returns it
    /// </summary>
    /// <param name="id">Template id</param>
    /// <param name="board">Board</param>
    /// <returns></returns>
	public IPCB_PadViaTemplate GetPadViaTemplateById(string id, IPCB_Board board)
	{
		IPCB_PadViaTemplate result = null;
		// Lookup order is the board's pad/via library first, then the board's pad/via cache. The
		// first template found wins.
		if (!IsBoardAlive(board)) return result;
		
		IPCB_PadViaLibrary padViaLibrary = board.GetState_PadViaLibrary();
		IPCB_PadViaLibrary existingPadViaCache;

		// The library wrapper is released when this block ends, even when a template is returned
		// from inside it.
		if (padViaLibrary != null)
		{
			using ComObjectReleaser releaser = new ComObjectReleaser(padViaLibrary);
			result = padViaLibrary.FindTemplate(id);
			if (result != null)
				return result;
		}

		existingPadViaCache = board.GetState_PadViaCache();
		if (existingPadViaCache != null)
		{
			using ComObjectReleaser releaser = new ComObjectReleaser(existingPadViaCache);
			result = existingPadViaCache.FindTemplate(id);
			if (result != null)
				return result;
		}

		// Reached only when neither the library nor the cache exists or holds a template with this
		// id.
		return null;
	}

	/// <summary>
	/// Returns template for primitive
	/// </summary>
	/// <param name="primitive">Primitive</param>
	/// <param name="board">Board</param>
	/// <returns></returns>
	public IPCB_PadViaTemplate GetPadViaTemplateForPrimitive(IPCB_Primitive primitive, IPCB_Board board)
	{
		if (!IsBoardAlive(board)) return null;
		// Delegates to the board once the board is known to be alive.
		return board.GetPadViaTemplateForPrimitive(primitive);
	}

    #endregion
    
    #region Nets

    public IEnumerable<IPCB_Net> GetNetList(IPCB_Board board)
    {
        // Lazy iterator: the board check and the iteration happen only when the caller enumerates.
        if (!IsBoardAlive(board)) yield break;
        var iter = board.BoardIterator_Create();
        try
        {
	        iter.AddFilter_ObjectSet(new TObjectSet(TObjectId.eNetObject));
	        iter.AddFilter_AllLayers();

	        for (var prim = iter.FirstPCBObject(); prim != null; prim = iter.NextPCBObject())
	        {
		        // Each object the net filter returns is yielded as an IPCB_Net.
		        yield return prim as IPCB_Net;
	        }
        }
        finally
        {
	        // This finally runs when enumeration completes or when the enumerator is disposed, for
	        // example by a foreach that exits early, so the board iterator is destroyed in both
	        // cases.
	        board.BoardIterator_Destroy(ref iter);
        }
    }

    #endregion

    #region DrillPair

    public void RunDrillPairsDialog(IPCB_Board board)
    {
	    String message = "Tab = DrillPairs";
	    var clientView = GlobalVars.Client.GetCurrentView();
	    // Posts the document preferences command with a tab argument so that the dialog opens on
	    // its drill pairs tab for the current view.
	    DXP.Utils.MessageRouterPostCommandToModule("PCB:DocumentPreferences", ref message, clientView);
    }

    public IEnumerable<IPCB_DrillLayerPair> GetDrillPairs(IPCB_Board board)
    {
        if (!IsBoardAlive(board)) return Enumerable.Empty<IPCB_DrillLayerPair>();
        
        var layerPairs = new List<IPCB_DrillLayerPair>();

        // Pairs are read by index from 0 to count minus 1, and backdrill pairs are left out of the
        // result.
        int pairsCount = board.GetState_DrillLayerPairsCount();
        for (int i = 0; i < pairsCount; i++)
        {
	        IPCB_DrillLayerPair drillLayerPair = board.GetState_LayerPair(i);
	        if (drillLayerPair.GetState_IsBackdrill()) continue;
	        layerPairs.Add(drillLayerPair);
        }

        return layerPairs;
    }

    /// <summary>
    /// Returns all drill pairs that are micro vias
    /// </summary>
    /// <param name="board">Board</param>
    /// <returns></returns>
    public IEnumerable<IPCB_DrillLayerPair> GetMicroVias(IPCB_Board board)
    {
        // Walks the same indexed pairs as GetDrillPairs but keeps only those of the micro-via
        // drill type.
        if (!IsBoardAlive(board)) return Enumerable.Empty<IPCB_DrillLayerPair>();        var layerPairs = new List<IPCB_DrillLayerPair>();
        
        int pairsCount = board.GetState_DrillLayerPairsCount();
        for (int i = 0; i < pairsCount; i++)
        {
	        IPCB_DrillLayerPair drillLayerPair = board.GetState_LayerPair(i);
	        if (drillLayerPair.GetState_DrillLayerPairType() != TDrillLayerPairType.MicroViaDrill) continue;
	        layerPairs.Add(drillLayerPair);
        }

        return layerPairs;
    }
    
    /// <summary>
    /// Iterates all signal layers, including hidden ones
    /// </summary>
    /// <param name="board">Board</param>
    /// <param name="action">Do this with layer</param>
    public void IterateSignalLayersIncludeHidden(IPCB_Board board, Action<IPCB_LayerObject> action)
    {
	    // Unlike GetSignalLayers, this applies no forbidden-layer filtering, so every layer the
	    // signal iterator yields reaches the action.
	    if (!IsBoardAlive(board)) return;
        
	    IPCB_LayerObjectIterator layerIterator = board.SignalLayerIterator();
	    using (new ComObjectReleaser(layerIterator))
	    {
		    layerIterator.SetBeforeFirst();
		    while (layerIterator.Next())
		    {
			    IPCB_LayerObject layer = layerIterator.LayerObject();
			    action(layer);                
		    }
	    }
    }
    #endregion

    #region Comparers
    
    /// <summary>
    /// Keeps the input order and drops layers whose V7 ID the restriction forbids. A null
    /// restriction lets every layer through.
    /// </summary>
    public IEnumerable<IPCB_LayerObject> ApplyValidLayerSet(IEnumerable<IPCB_LayerObject> layers, IPCB_LayerRestriction layerRestriction)
    {
	    var result = new List<IPCB_LayerObject>();
	    foreach (var layer in layers)
	    {
		    var v7Layer = layer.V7_LayerID();
		    if (layerRestriction is not null && layerRestriction.GetState_ForbiddenLayers().Contains(v7Layer)) continue;
		    result.Add(layer);
	    }
		return result;
    }

    public IEnumerable<IPCB_LayerObject> AddLayerIfNotInSet(IEnumerable<IPCB_LayerObject> layers, TV7_Layer? layerToCheck, IPCB_Board board)
    {
	    // With no layer to check or a dead board, the input sequence itself is returned, not a
	    // copy.
	    if (!layerToCheck.HasValue || !IsBoardAlive(board)) return layers;
	    var result = new List<IPCB_LayerObject>();
	    result.AddRange(layers);
	    bool found = false;
	    // The input is enumerated a second time here, after the AddRange above, to test whether
	    // any layer already has the requested ID.
	    foreach (var layer in layers)
	    {
		    var v7Layer = layer.V7_LayerID();
		    found |= v7Layer.Equals(layerToCheck);
	    }

	    if (!found)
	    {
		    // The missing layer object is looked up in the board's V7 layer stack; if the lookup
		    // yields null, nothing is added.
		    var objectV7 = board?.GetState_LayerStack_V7()?.GetState_LayerObject_V7(layerToCheck.Value);
		    if (objectV7 is not null)
		    {
			    // A missing layer goes to the front. For example, input [L1, L2] with an absent L3
			    // becomes [L3, L1, L2].
			    result.Insert(0, objectV7);
		    }
	    }
	    
	    return result;
    }

    
    /// <summary>
    /// Layer order does not matter here: (Top, Bottom) equals (Bottom, Top), but only when both
    /// drill types are the same.
    /// </summary>
    private bool LayerPairsEqual(TV6_Layer lowLayer1, TV6_Layer highLayer1, 
	    TV6_Layer lowLayer2, TV6_Layer highLayer2, 
	    TDrillLayerPairType drillType1, TDrillLayerPairType drillType2)
    {
	    return ((lowLayer1 == lowLayer2 && highLayer1 == highLayer2) ||
	            (lowLayer1 == highLayer2 && highLayer1 == lowLayer2)) &&
	           drillType1 == drillType2;
    }
    
    /// <summary>
    /// Orders two layers by their number in the board's layer stack when the board is alive,
    /// otherwise by their Ord values. It returns a negative, zero or positive value like CompareTo.
    /// </summary>
    private int CompareLayerPositions(IPCB_Board board, TV7_Layer layer1, TV7_Layer layer2)
    {
	    int pos1, pos2;

	    if (IsBoardAlive(board))
	    {
		    // Если плата доступна, используем стек слоёв для определения позиции.
		    pos1 = board.GetState_LayerStack().LayerNumberInStack(layer1);
		    pos2 = board.GetState_LayerStack().LayerNumberInStack(layer2);
	    }
	    else
	    {
		    // Если плата не доступна, используем жёстко заданные Ord значения.
		    pos1 = (int)layer1.Ord;
		    pos2 = (int)layer2.Ord;
	    }

	    return pos1.CompareTo(pos2);
    }

    private int CompareDrillLayerPair(IPCB_Board board, IPCB_DrillLayerPair x, IPCB_DrillLayerPair y)
    {
	    // A dead board makes every pair compare equal, so sorting gives no particular order.
	    if (!IsBoardAlive(board)) return 0;
	    
	    int result;
    
	    // Specific layer pairs
	    TV6_Layer lowX = x.GetState_LowLayer();
	    TV6_Layer highX = x.GetState_HighLayer();
	    TV6_Layer lowY = y.GetState_LowLayer();
	    TV6_Layer highY = y.GetState_HighLayer();
	    
	    TDrillLayerPairType drillTypeX = x.GetState_DrillLayerPairType();
	    TDrillLayerPairType drillTypeY = y.GetState_DrillLayerPairType();

	    // A pair counts as the top-to-bottom pair only if it spans the top and bottom layers in
	    // either order and is a regular drill.
	    bool isSpecificWithTop_GreaterX = LayerPairsEqual(lowX, highX, TV6_Layer.eV6_TopLayer, TV6_Layer.eV6_BottomLayer, drillTypeX, TDrillLayerPairType.Regular);
	    bool isSpecificWithTop_GreaterY = LayerPairsEqual(lowY, highY, TV6_Layer.eV6_TopLayer, TV6_Layer.eV6_BottomLayer, drillTypeY, TDrillLayerPairType.Regular);

	    // Compare against specific layer pairs first.
	    if (isSpecificWithTop_GreaterX && !isSpecificWithTop_GreaterY )
	    {
		    // The top-to-bottom regular pair sorts before every other pair.
		    result = -1;  // X comes first
	    }
	    else if (!isSpecificWithTop_GreaterX & isSpecificWithTop_GreaterY )
	    {
		    result = 1; // Y comes first
	    }
	    else
	    {
		    // Otherwise pairs are ordered by the stack position of their low layer, then of their
		    // high layer.
		    result = CompareLayerPositions(board, PCB.V7_Layer.V6ToV7(lowX), PCB.V7_Layer.V6ToV7(lowY));
        
		    if (result == 0)
		    {
			    result =  CompareLayerPositions(board, PCB.V7_Layer.V6ToV7(highX), PCB.V7_Layer.V6ToV7(highY));
		    }

		    // Then compare based on DrillType
		    if (result == 0)
		    {
		        
			    // Blind and backdrill pairs sort before the other types when their layers tie; if
			    // both or neither are in that group, this step decides nothing.
			    bool isBlindOrBuriedX = drillTypeX == TDrillLayerPairType.BlindVia || drillTypeX == TDrillLayerPairType.Backdrill;
			    bool isBlindOrBuriedY = drillTypeY == TDrillLayerPairType.BlindVia || drillTypeY == TDrillLayerPairType.Backdrill;
            
			    if (isBlindOrBuriedX == isBlindOrBuriedY) result = 0;
			    else if (isBlindOrBuriedX) result = -1;
			    else if (isBlindOrBuriedY) result = 1;
		    }

		    if (result == 0)
		    {
			    // The final tie-break is the numeric order of the drill type enum.
			    result = drillTypeX.CompareTo(drillTypeY);
		    }
	    }

	    // The backdrill parameters are compared only when everything else ties and X is a
	    // backdrill.
	    if (result != 0 || drillTypeX != TDrillLayerPairType.Backdrill ) return result;

	    // Backdrill can be on the same layers. So we need to go deeper.
	    var xBackdrill = x.GetProperty_Params();
	    var yBackdrill = y.GetProperty_Params();
	    if (xBackdrill != null && yBackdrill != null)
	    {
		    // Backdrill pairs are then ordered by direction, diameter, depth, angle and material;
		    // the first difference decides.
		    result =  xBackdrill.GetDirection().CompareTo(yBackdrill.GetDirection());
		    if (result != 0) return result;

		    result =  xBackdrill.GetDiameter().CompareTo(yBackdrill.GetDiameter());
		    if (result != 0) return result;
		    
		    result =  xBackdrill.GetDepth().CompareTo(yBackdrill.GetDepth());
		    if (result != 0) return result;
		    
		    result =  xBackdrill.GetAngle().CompareTo(yBackdrill.GetAngle());
		    if (result != 0) return result;
		    
		    result =  xBackdrill.GetMaterial().CompareTo(yBackdrill.GetMaterial());
		    return result;
	    }

	    // If either pair has no backdrill parameters, the pairs stay equal.
	    return result;
    }
    
    public void SortDrillPairs(IPCB_Board board, List<IPCB_DrillLayerPair> drillPairs)
    {
	    if (!IsBoardAlive(board)) return;
	    
	    // Sorts the caller's list in place using CompareDrillLayerPair. With a dead board the list
	    // is left untouched.
	    drillPairs.Sort((x, y) => CompareDrillLayerPair(board,x , y));
    }

    #endregion
    
}

public static class PcbLayerHelper
{
	public static TV7_Layer GetState_LowLayerV7(this IPCB_DrillLayerPair layerPair)
	{
		// Returns the start layer's V7 ID. If the pair or its start layer is null, it falls back
		// to the V7 form of the no-layer value.
		return layerPair?.GetState_StartLayer()?.V7_LayerID() ?? PCB.V7_Layer.V6ToV7(TV6_Layer.eV6_NoLayer);
	}

	public static TV7_Layer GetState_HighLayerV7(this IPCB_DrillLayerPair layerPair)
	{
		// Same as GetState_LowLayerV7, but it reads the stop layer.
		return layerPair?.GetState_StopLayer()?.V7_LayerID() ?? PCB.V7_Layer.V6ToV7(TV6_Layer.eV6_NoLayer);
	}
}
