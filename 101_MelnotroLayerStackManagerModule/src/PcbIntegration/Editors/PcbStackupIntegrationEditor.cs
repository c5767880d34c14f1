using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.LayerStackManager.Services;
using PCBInterfaces;
using RT_PCB;

namespace Melnotro.LayerStackManager.Module.PcbIntegration.Editors;

/// <summary>
/// The board's side of a stackup edit: a layer of the board's stack has dependencies when the
/// board holds primitives on it (a via counts on its low and high layers, a pad on the top and
/// bottom layers), so replacing or removing it would lose them. The board is read once between
/// BeginLayerCheck and EndLayerCheck.
/// </summary>
public class PcbStackupIntegrationEditor : IStackupIntegrationEditor
{
    private Dictionary<Guid, uint> boardLayerIds;
    private HashSet<uint> layersWithPrimitives;

    public PcbStackupIntegrationEditor(IPCB_ServerInterface pcbServer, IPCB_Board4 pcbBoard)
    {
        PcbServer = pcbServer;
        PcbBoard = pcbBoard;
    }

    private IPCB_ServerInterface PcbServer { get; }

    private IPCB_Board4 PcbBoard { get; }

    public bool LayerHaveDependencies(LayerId layerId, IStackupDocumentInternal document)
    {
        bool checking = boardLayerIds != null;
        if (!checking)
            BeginLayerCheck(document);
        try
        {
            return boardLayerIds.TryGetValue(layerId.Id, out var v7LayerId) && layersWithPrimitives.Contains(v7LayerId);
        }
        finally
        {
            if (!checking)
                EndLayerCheck(document);
        }
    }

    public void LayerEditorPostProcessChanges(IStackupDataTransactionContext transactionContext)
    {
    }

    public void PostProcessDataChanges(IStackupDataTransactionContext transactionContext)
    {
    }

    public void ResetChanges()
    {
    }

    public void BeginLayerCheck(IStackupDocumentInternal document)
    {
        boardLayerIds = new Dictionary<Guid, uint>();
        layersWithPrimitives = new HashSet<uint>();
        if (PcbBoard == null)
            return;

        foreach (var layer in PcbBoard.GetMasterStackLayers<IPCB_LayerObject2>())
            boardLayerIds[new Guid(layer.Id())] = layer.V7_LayerID().ID;

        foreach (var primitive in PcbBoard.GetPrimitives())
        {
            var v7Layer = new PCB.V7_Layer(primitive.GetState_V7Layer());
            if (!v7Layer.IsMultiLayer())
            {
                layersWithPrimitives.Add(v7Layer.ID);
            }
            else if (primitive is IPCB_Via via)
            {
                layersWithPrimitives.Add(via.GetState_LowLayer().ID);
                layersWithPrimitives.Add(via.GetState_HighLayer().ID);
            }
            else if (primitive is IPCB_Pad)
            {
                layersWithPrimitives.Add(PCB.V7_Layer.TopLayer().ID);
                layersWithPrimitives.Add(PCB.V7_Layer.BottomLayer().ID);
            }
        }
    }

    public void EndLayerCheck(IStackupDocumentInternal document)
    {
        boardLayerIds = null;
        layersWithPrimitives = null;
    }
}
