/*
 * Undoable step that adds one part: Execute applies the stored design data under its data-model
 * ID, and Rollback deletes that module again. Both end by resetting the mating restorer before the
 * base after-hook runs.
 */
using System.Collections.Generic;
using System.Windows.Media.Media3D;
using CSharpPlugin.PCBLoad;

namespace CSharpPlugin.Operations
{
  public class OperationAddPart : Operation
  {
    public PartDesignData PartData { get; private set; }
    public string DataModelUniqueId { get; private set; }

    public OperationAddPart(OperationsStack parentStack,
      CSharpPlugin.Parts.Camera.CameraState cameraStateBefore, 
      PartDesignData partData, 
      string dataModelUniqueId)
      : base(parentStack, cameraStateBefore)
    {
      PartData = partData;
      DataModelUniqueId = dataModelUniqueId;
    }

    public override void Rollback()
    {
      // DeleteModule fills these lists through ref parameters; they are locals, so their contents
      // are dropped when Rollback returns.
      var undoPartsToAdd = new List<KeyValuePair<string, PartDesignData>>();
      var undoMatingPairs = new List<Parts.Matings.MatingPair>();
      var undoNodesToAdd = new List<System.Tuple<DocumentTreeNode, DocumentTreeNode>>();
      ParentStack.DocumentViewInstance.DeleteModule(DataModelUniqueId, 
        ref undoPartsToAdd, ref undoMatingPairs,
        ref undoNodesToAdd);
      
      ParentStack.DocumentViewInstance.ProcessCommand(Command.CommandType.Command_ResetMatingRestorer);

      AfterRollback();
    }
    
    public override void Execute()
    {
      // Each redo applies the same PartData instance stored by the constructor.
      ParentStack.DocumentViewInstance.ApplyPartDesignData(DataModelUniqueId, PartData, false, false, false);
      ParentStack.DocumentViewInstance.ProcessCommand(Command.CommandType.Command_ResetMatingRestorer);
      
      AfterExecute();
    }
  }
}
