/*
 * Reads the stackup document stored as custom data on a board's master layer stack and
 * deserializes it with the given serializer. Import returns null instead of throwing when the
 * board lacks IPCB_MasterLayerStack2, when the custom data is null or empty, or when
 * deserialization or any other step throws.
 */
using System;
using System.IO;
using System.Text;

namespace Melnotro.LayerStackManager.Module.PcbIntegration;

public class PcbXmlContainerStackupImporter
{
    public PcbXmlContainerStackupImporter(PCBInterfaces.IPCB_Board4 pcbBoard, LayerStackManager.Services.IStackupDocumentDataSerializer documentSerializer)
    {
        PcbBoard = pcbBoard;
        DocumentSerializer = documentSerializer;
    }
    
    public PCBInterfaces.IPCB_Board4 PcbBoard { get; }
    public LayerStackManager.Services.IStackupDocumentDataSerializer DocumentSerializer { get; }
    
    public IStackupDocumentData? Import()
    {
        try
        {
            var masterLayerStack = PcbBoard.GetState_MasterStack() as RT_PCB.IPCB_MasterLayerStack2 ?? 
                                   throw new Exception("IPCB_MasterLayerStack2 interface is not supported");
            var customData = masterLayerStack.GetState_CustomData();
            if (string.IsNullOrEmpty(customData))
                return null;
            
            // Any text before the first '<', such as a leading U+FEFF byte-order mark, is dropped
            // so that the stream starts at the first tag.
            customData = RemoveUtf8Bom(customData);
            // Encoding.UTF8.GetBytes emits no preamble, so the serializer reads the tag bytes from
            // position zero.
            using var stream = new MemoryStream(Encoding.UTF8.GetBytes(customData));
            return DocumentSerializer.Deserialize(stream, out _);
        }
        catch (Exception)
        {
            return null;
        }
    }
    
    private string RemoveUtf8Bom(string inputData)
    {
        var firstStartTagIndex = inputData.IndexOf('<');
        if (firstStartTagIndex <= 0) 
            return inputData;
        
        var outStr = inputData.Substring(firstStartTagIndex);

        return outStr;
    }
}
