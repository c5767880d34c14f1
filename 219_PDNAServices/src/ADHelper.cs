using Melnotro.SDK;
using Melnotro.SDK.Interfaces;
using PDNA.DataModel;

namespace PDNA.Services;

/// <summary>
/// Provide utility methodes for easy access to Melnotro Designer properties.
/// </summary>
public static class ADHelper
{
    #region Kind Constant Strings

    private const string PcbKindString = "PCB";
    private const string SchKindString = "SCH";

    #endregion Kind Constant Strings

    #region PCB Methods

    /// <summary>
    /// Returns the Unified PCB components for project in Melnotro designer.
    /// </summary>
    public static IEnumerable<RT_PCB.IPCB_Component> GetUnifiedProjectPcbComponents(this RT_Workspace.IProject project)
    {
        // The data model is taken once and shared by every component lookup. Components with no
        // PCB counterpart come back as null and are filtered out.
        var dataModel = EDP.IProjectHelper.DM_DataModel(project);

        // Process all the PCB documents
        return GetPcbDocuments(project)
            .SelectMany(GetDocumentComponents)
            .Select(component => GetPcbComponent(component, dataModel))
            .Where(pcbComponent => pcbComponent != null);
    }

    /// <summary>
    /// Returns the Unified schematic components for project in Melnotro designer.
    /// </summary>
    public static IEnumerable<Rt_Schematic.ISch_Component> GetUnifiedProjectSchematicComponents(this RT_Workspace.IProject project)
    {
        // Schematic components whose handle does not resolve come back as null and are dropped by
        // the Where below.
        var dataModel = EDP.IProjectHelper.DM_DataModel(project);

        // Process all the Schematic documents
        return GetSchematicDocuments(project)
            .SelectMany(GetDocumentComponents)
            .Select(component => GetSchematicComponent(component, dataModel))
            .Where(schComponent => schComponent != null);
    }

    /// <summary>
    /// Returns the PCB components for board in Melnotro designer.
    /// </summary>
    public static IEnumerable<RT_PCB.IPCB_Component> GetBoardComponents(this RT_PCB.IPCB_Board board)
    {
        var iterator = PCB.IPCB_BoardHelper.BoardIterator_Create(board);
        try
        {
            var componentSet = new PCB.TObjectSet(RT_PCB.TObjectId.eComponentObject);
            PCB.IPCB_AbstractIteratorHelper.AddFilter_ObjectSet(iterator, componentSet);

            // The same component set is applied a second time as the host's bit set, and the
            // filter then widens to all layers so components on any layer are visited.
            iterator.AddFilter_ObjectSet(new RT_PCB.TObjectSet(componentSet.ToArray()));
            iterator.AddFilter_AllLayers();

            // Components are yielded lazily while the board iterator is still open; the finally
            // block destroys it only when enumeration ends or the enumerator is disposed, so
            // callers should finish or dispose the sequence.
            for (var component = (RT_PCB.IPCB_Component)(object)PCB.IPCB_AbstractIteratorHelper.FirstPCBObject(iterator); component != null; component = (RT_PCB.IPCB_Component)(object)PCB.IPCB_AbstractIteratorHelper.NextPCBObject(iterator))
            {
                yield return component;
            }
        }
        finally
        {
            PCB.IPCB_BoardHelper.BoardIterator_Destroy(board, ref iterator);
        }
    }

    /// <summary>
    /// Returns the PCB component for document in Melnotro designer.
    /// </summary>
    public static RT_PCB.IPCB_Component GetPcbComponent(this RT_Workspace.IComponent component, RT_Workspace.IUnifiedDataModel dataModel)
    {
        RT_PCB.IPCB_Component result = null;
        // BeginRead and EndRead bracket the handle lookup. Any exception is swallowed and the
        // method returns null. EndRead still runs because the catch sits inside the read block.
        dataModel.BeginRead();
        {
            try
            {
                var pcbHandle = component.DM_PcbHandle();
                if (dataModel.SupportsInterface(pcbHandle, out var interfaceObject) && interfaceObject != null)
                {
                    result = interfaceObject as RT_PCB.IPCB_Component;
                }
            }
            catch { }
        }
        dataModel.EndRead();
        return result;
    }

    /// <summary>
    /// Returns the schematic component for document in Melnotro designer.
    /// </summary>
    public static Rt_Schematic.ISch_Component GetSchematicComponent(this RT_Workspace.IComponent component, RT_Workspace.IUnifiedDataModel dataModel)
    {
        Rt_Schematic.ISch_Component result = null;
        // A null data model yields null instead of an exception. GetPcbComponent has no such check
        // and would throw on BeginRead.
        if (dataModel == null)
        {
            return result;
        }

        dataModel.BeginRead();
        {
            try
            {
                var schHandle = component.DM_SchHandle();
                if (dataModel.SupportsInterface(schHandle, out var interfaceObject) && interfaceObject != null)
                {
                    result = interfaceObject as Rt_Schematic.ISch_Component;
                }
            }
            catch { }
        }

        dataModel.EndRead();
        return result;
    }

    #endregion PCB Methods

    #region Schematic Methods

    /// <summary>
    /// Returns the parameters for component in Melnotro designer.
    /// </summary>
    public static IEnumerable<RT_Workspace.IParameter> GetParameters(this RT_Workspace.IComponent component)
    {
        // The count is read once, so parameters added during enumeration are not seen.
        var parametersCount = ((RT_Workspace.IDMObject)component).DM_ParameterCount();
        for (var i = 0; i < parametersCount; i++)
        {
            yield return EDP.IDMObjectHelper.DM_Parameters(component, i);
        }
    }

    /// <summary>
    /// Returns the sub-parts for given component in Melnotro designer.
    /// </summary>
    public static IEnumerable<RT_Workspace.IPart> GetSubparts(this RT_Workspace.IComponent component)
    {
        var subpartsCount = component.DM_SubPartCount();
        for (var i = 0; i < subpartsCount; i++)
        {
            yield return EDP.IComponentHelper.DM_SubParts(component, i);
        }
    }

    /// <summary>
    /// Returns the component primitives for component in Melnotro designer.
    /// </summary>
    public static IEnumerable<RT_PCB.IPCB_Primitive> GetComponentPrimitives(this RT_PCB.IPCB_Component component, RT_PCB.TObjectId objectId)
    {
        var objectSet = new PCB.TObjectSet(objectId);
        // The group iterator is never destroyed here, unlike the board and schematic iterators
        // elsewhere in this class.
        var groupIterator = PCB.IPCB_GroupHelper.GroupIterator_Create(component);

        PCB.IPCB_AbstractIteratorHelper.AddFilter_ObjectSet(groupIterator, objectSet);

        groupIterator.AddFilter_ObjectSet(new RT_PCB.TObjectSet(objectSet.ToArray()));
        groupIterator.AddFilter_AllLayers();

        for (var groupPrimitive = PCB.IPCB_AbstractIteratorHelper.FirstPCBObject(groupIterator); groupPrimitive != null; groupPrimitive = PCB.IPCB_AbstractIteratorHelper.NextPCBObject(groupIterator))
        {
            yield return groupPrimitive;
        }
    }

    /// <summary>
    /// Returns the parameters for schematic component in Melnotro designer.
    /// </summary>
    public static IEnumerable<Rt_Schematic.ISch_Parameter> GetParameters(this Rt_Schematic.ISch_Component component)
    {
        // Results are collected into a list so the schematic iterator can be destroyed before
        // returning. A lazy yield would hold it open.
        var result = new List<Rt_Schematic.ISch_Parameter>();
        var iterator = SCH.ISch_BasicContainerHelper.SchIterator_Create(component);
        try
        {
            var parameterSet = new SCH.TObjectSet(Rt_Schematic.TObjectId.eParameter);
            SCH.ISch_IteratorHelper.AddFilter_ObjectSet(iterator, parameterSet);
            for (var currentObject = SCH.ISch_IteratorHelper.FirstSchObject(iterator); currentObject != null; currentObject = SCH.ISch_IteratorHelper.NextSchObject(iterator))
            {
                // The pattern check skips any object that is not a parameter, even though the
                // filter already asks for parameters only.
                if (currentObject is Rt_Schematic.ISch_Parameter currentItem)
                {
                    result.Add(currentItem);
                }
            }
        }
        finally
        {
            SCH.ISch_BasicContainerHelper.SchIterator_Destroy(component, ref iterator);
        }

        return result;
    }

    /// <summary>
    /// Returns the pins for given schematic component in Melnotro designer.
    /// </summary>
    public static IEnumerable<Rt_Schematic.ISch_Pin> GetComponentPins(this Rt_Schematic.ISch_Component component)
    {
        // This is built eagerly for the same reason as GetParameters, so that the iterator is
        // always released in finally.
        var result = new List<Rt_Schematic.ISch_Pin>();
        var iterator = SCH.ISch_BasicContainerHelper.SchIterator_Create(component);
        try
        {
            var pinSet = new SCH.TObjectSet(Rt_Schematic.TObjectId.ePin);

            SCH.ISch_IteratorHelper.AddFilter_ObjectSet(iterator, pinSet);

            for (var currentObject = SCH.ISch_IteratorHelper.FirstSchObject(iterator); currentObject != null; currentObject = SCH.ISch_IteratorHelper.NextSchObject(iterator))
            {
                // Objects that are not pins are skipped and never cast.
                if (currentObject is Rt_Schematic.ISch_Pin currentItem)
                {
                    result.Add(currentItem);
                }
            }
        }
        finally
        {
            SCH.ISch_BasicContainerHelper.SchIterator_Destroy(component, ref iterator);
        }

        return result;
    }

    #endregion Schematic Methods

    #region Project Methods

    /// <summary>
    /// Returns the project variants for given project in Melnotro designer.
    /// </summary>
    public static IEnumerable<RT_Workspace.IProjectVariant> GetProjectsVariants(this RT_Workspace.IProject project)
    {
        var countProjectVariations = project.DM_ProjectVariantCount();

        for (var projectVariationIndex = 0; projectVariationIndex < countProjectVariations; projectVariationIndex++)
        {
            yield return EDP.IProjectHelper.DM_ProjectVariants(project, projectVariationIndex);
        }
    }

    /// <summary>
    /// Returns the loaded documents for given project in Melnotro designer.
    /// </summary>
    public static IEnumerable<RT_Workspace.IDocument> GetLoadedDocuments(this RT_Workspace.IProject project)
    {
        // Check if the Documents are loaded
        var documentsCount = project.DM_LogicalDocumentCount();
        var compileIsNeeded = false;
        var result = new List<RT_Workspace.IDocument>();
        for (var i = 0; i < documentsCount; i++)
        {
            var document = EDP.IProjectHelper.DM_LogicalDocuments(project, i);
            result.Add(document);

            var isPcbDocument = document.IsPcbDocument();
            var isSchDocument = document.IsSchDocument();

            // A compile is requested only when the project holds at least one schematic, and then
            // only if the project reports that it needs one.
            if (isSchDocument)
            {
                compileIsNeeded = true;
            }

            // Only PCB and schematic documents are loaded on demand; every logical document is
            // still returned, whatever its kind or load state.
            if ((isPcbDocument || isSchDocument) && (!document.DM_DocumentIsLoaded()))
            {
                document.DM_LoadDocument();
            }
        }

        if (compileIsNeeded && project.DM_NeedsCompile())
        {
            // This compiles the focused project, not the project passed in, so the call assumes
            // both are the same project.
            const string commandId = "WorkspaceManager:Compile";
            const string commandParametersTemplate =
                "Action=Compile|ObjectKind=FocusedProject|SuppressMessagesPanel=True";

            var commandParameters = commandParametersTemplate;
            DXP.IClientHelper
                .GetCommandLauncher(DXP.GlobalVars.Client)
                .LaunchCommand(commandId, ref commandParameters, null);
        }

        return result;
    }

    /// <summary>
    /// Checks if the document is PCB Document in Melnotro designer.
    /// </summary>
    public static bool IsPcbDocument(this RT_Workspace.IDocument document)
    {
        // The document kind must match the string exactly, including case.
        return document.DM_DocumentKind() == PcbKindString;
    }

    /// <summary>
    /// Checks if the document is Schematic Document in Melnotro designer.
    /// </summary>
    public static bool IsSchDocument(this RT_Workspace.IDocument document)
    {
        return document.DM_DocumentKind() == SchKindString;
    }

    /// <summary>
    /// Returns the PCB documents for project in Melnotro designer.
    /// </summary>
    public static IEnumerable<RT_Workspace.IDocument> GetPcbDocuments(this RT_Workspace.IProject project)
    {
        var result = new List<RT_Workspace.IDocument>();

        // Process all the PCB documents
        foreach (var projectDoc in project.GetLoadedDocuments().Where(IsPcbDocument))
        {
            // Each PCB document is compiled as it is found, so the caller pays one compile command
            // per PCB document on every call.
            CompileAsPcbDocument(projectDoc);
            result.Add(projectDoc);
        }

        return result;
    }

    private static void CompileAsPcbDocument(RT_Workspace.IDocument document)
    {
        // Compile only the given document rather than the entire project
        var filePath = document.DM_FullPath();
        const string commandId = "WorkspaceManager:Compile";

        // Define command parameters.
        var commandParameters = string.Format("Action=Compile|" +
                                              "ObjectKind=Document|" +
                                              "DocumentPath={0}|" +
                                              "SuppressMessagesPanel=True", filePath);

        DXP.IClientHelper
            .GetCommandLauncher(DXP.GlobalVars.Client)
            .LaunchCommand(commandId, ref commandParameters, null);
    }

    /// <summary>
    /// Returns the schematic documents for project in Melnotro designer.
    /// </summary>
    public static IEnumerable<RT_Workspace.IDocument> GetSchematicDocuments(this RT_Workspace.IProject project)
    {
        // Process all the Schematic documents
        return project.GetLoadedDocuments().Where(IsSchDocument).ToArray();
    }

    /// <summary>
    /// Returns all the components for the document specified in Melnotro designer.
    /// </summary>
    public static IEnumerable<RT_Workspace.IComponent> GetDocumentComponents(this RT_Workspace.IDocument document)
    {
        var componentCount = document.DM_ComponentCount();
        for (var componentIndex = 0; componentIndex < componentCount; componentIndex++)
        {
            var component = EDP.IDocumentHelper.DM_Components(document, componentIndex);
            // Null entries are skipped, so the number yielded can be lower than DM_ComponentCount.
            if (component != null)
            {
                yield return component;
            }
        }
    }
    #endregion Project Methods

    #region Layer Related Methods

    /// <summary>
    /// Returns the V7 layers and Layer Objects for board in Melnotro designer.
    /// </summary>
    public static IEnumerable<Tuple<RT_PCB.IPCB_LayerObject, PCB.V7_Layer>> GetBoardMasterStackLayerObjects(this RT_PCB.IPCB_Board board)
    {
        // Unlike GetBoardLayerObjects, this walks the master stack only, not every layer the board
        // iterator reports.
        var layerIterator = PCB.IPCB_LayerStackBaseHelper.Iterator(PCB.IPCB_BoardHelper.GetState_MasterStack(board));

        // An empty stack yields nothing. The do/while then visits the first layer before calling
        // Next.
        if (!layerIterator.First())
        {
            yield break;
        }

        do
        {
            // The V7 layer wraps the iterator's current layer and is paired with that layer's
            // object in each tuple.
            var currentLayer = new PCB.V7_Layer(PCB.IPCB_LayerIteratorHelper.Layer(layerIterator));
            yield return Tuple.Create(PCB.IPCB_LayerObjectIteratorHelper.LayerObject(layerIterator), currentLayer);
        } while(layerIterator.Next());
    }

    /// <summary>
    /// Returns the V7 layers and Layer Objects for board in Melnotro designer.
    /// </summary>
    public static IEnumerable<Tuple<RT_PCB.IPCB_LayerObject, PCB.V7_Layer>> GetBoardLayerObjects(this RT_PCB.IPCB_Board board)
    {
        var layerIterator = PCB.IPCB_BoardHelper.LayerIterator(board);
        
        if (!layerIterator.First())
        {
            yield break;
        }

        do
        {
            var currentLayer = new PCB.V7_Layer(PCB.IPCB_LayerIteratorHelper.Layer(layerIterator));
            yield return Tuple.Create(PCB.IPCB_LayerObjectIteratorHelper.LayerObject(layerIterator), currentLayer);
        }while (layerIterator.Next());
    }

    /// <summary>
    /// Returns the name of the layer corresponds to V7 layer specified in Melnotro designer.
    /// </summary>
    public static string GetLayerName(this RT_PCB.IPCB_Board board, PCB.V7_LayerBase vsevenLayer)
    {
        return PCB.IPCB_LayerStack_V7Helper.GetState_LayerObject_V7(PCB.IPCB_BoardHelper.GetState_LayerStack_V7(board), vsevenLayer).GetState_LayerName();
    }

    /// <summary>
    /// Returns the name of the layer corresponds to V6 layer specified in Melnotro designer.
    /// </summary>
    public static string GetLayerName(this RT_PCB.IPCB_Board board, RT_PCB.TV6_Layer vsixLayer)
    {
        return PCB.IPCB_LayerStack_V7Helper.GetState_LayerObject(PCB.IPCB_BoardHelper.GetState_LayerStack_V7(board), vsixLayer).GetState_LayerName();
    }

    /// <summary>
    /// Returns the id for the layer corresponds to V6 layer specified in Melnotro designer.
    /// </summary>
    public static int GetLayerId(this RT_PCB.IPCB_Board board, RT_PCB.TV6_Layer vsixLayer)
    {
        // The V7 layer ID is cast down to int. Callers compare it as an int, not as the V7 type.
        return (int)(PCB.IPCB_LayerObjectHelper.V7_LayerID(PCB.IPCB_LayerStack_V7Helper.GetState_LayerObject(PCB.IPCB_BoardHelper.GetState_LayerStack_V7(board), vsixLayer)).ID);
    }
    
    #endregion Layer Related Methods

    #region Network List Methods

    /// <summary>
    /// Returns the net list for board in Melnotro designer.
    /// </summary>
    public static List<RT_PCB.IPCB_Net> GetBoardNetList(this RT_PCB.IPCB_Board pcbBoard)
    {
        var result = new List<RT_PCB.IPCB_Net>();

        // A null board gives an empty list, not an exception.
        if (pcbBoard != null)
        {
            var iterator = PCB.IPCB_BoardHelper.BoardIterator_Create(pcbBoard);
            try
            {
                PCB.IPCB_AbstractIteratorHelper.AddFilter_ObjectSet(iterator, new PCB.TObjectSet(RT_PCB.TObjectId.eNetObject));
                // Net objects are requested across the V6 all-layers set using process-all
                // iteration, so nets are not limited by layer.
                PCB.IPCB_AbstractIteratorHelper.AddFilter_LayerSet(iterator, PCB.PCBConstant.V6AllLayersSet);
                PCB.IPCB_BoardIteratorHelper.AddFilter_Method(iterator, RT_PCB.TIterationMethod.eProcessAll);

                RT_PCB.IPCB_Net net;
                for (var currentItem = PCB.IPCB_AbstractIteratorHelper.FirstPCBObject(iterator); currentItem != null; currentItem = PCB.IPCB_AbstractIteratorHelper.NextPCBObject(iterator))
                {
                    // If an item is not an IPCB_Net it is still added as a null entry, so the list
                    // may contain nulls.
                    net = currentItem as RT_PCB.IPCB_Net;
                    result.Add(net);
                }
            }
            finally
            {
                PCB.IPCB_BoardHelper.BoardIterator_Destroy(pcbBoard, ref iterator);
            }
        }

        return result;
    }

    #endregion Network List Methods
}
