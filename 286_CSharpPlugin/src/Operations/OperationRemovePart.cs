/*
 * Undoable removal of a set of parts together with the mates and tree nodes deleted alongside
 * them. Execute deletes each part's module by key. Rollback restores in a fixed order: tree nodes
 * first, then part design data, then mates, then a mating-restorer reset. Each deleted mate is
 * held as a nested OperationRemoveMate that this class only rolls back and never executes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media.Media3D;
using CSharpPlugin.PCBLoad;

namespace CSharpPlugin.Operations
{
  public class OperationRemovePart : Operation
  {
    public List<KeyValuePair<string, PartDesignData>> DeletedParts { get; private set; }
    public List<OperationRemoveMate> DeletedMatesOperations { get; private set; }

    public List<Tuple<DocumentTreeNode, DocumentTreeNode>> DeletedNodes { get; private set; }
    
    public OperationRemovePart(OperationsStack parentStack, 
      CSharpPlugin.Parts.Camera.CameraState cameraStateBefore, 
      List<KeyValuePair<string, PartDesignData>> deletedParts,
      List<CSharpPlugin.Parts.Matings.MatingPair> deletedMates,
      List<Tuple<DocumentTreeNode, DocumentTreeNode>> deletedNodes
    )
      : base(parentStack, cameraStateBefore)
    {
      DeletedParts = deletedParts;
      foreach (var part in DeletedParts)
        part.Value.IsSelected = false;

      DeletedMatesOperations = new List<OperationRemoveMate>();
      foreach (var mate in deletedMates)
      {
        // Built with no camera state and no placements, so its After stays null and its Rollback
        // sends Command_AddMates without placement strings.
        var operation = new OperationRemoveMate(ParentStack, 
          null, mate, null);
        DeletedMatesOperations.Add(operation);
      }
      
      DeletedNodes = deletedNodes;
    }

    public override void Rollback()
    {
      // Skipping an empty list avoids the AddMissingMBATreeViewNodes pass when no nodes were
      // removed.
      if (DeletedNodes.Count > 0)
      {
        foreach (var t in DeletedNodes)
        {
          var launcherNode = t.Item1;
          var node = t.Item2;
          // Item1 is reattached as a child of Item2.
          node.AddChild(launcherNode);
        }

        ParentStack.DocumentViewInstance.AddMissingMBATreeViewNodes();
      }

      foreach (var part in DeletedParts)
        ParentStack.DocumentViewInstance.ApplyPartDesignData(part.Key, part.Value, false, false, false);
      
      foreach (var op in DeletedMatesOperations)
        op.Rollback();
      ParentStack.DocumentViewInstance.ProcessCommand(Command.CommandType.Command_ResetMatingRestorer);
      AfterRollback();
    }
    
    public override void Execute()
    {
      var undoPartsToAdd = new List<KeyValuePair<string, PartDesignData>>();
      var undoMatingPairs = new List<Parts.Matings.MatingPair>();
      var undoNodesToAdd = new List<Tuple<DocumentTreeNode, DocumentTreeNode>>();
      foreach (var keyAndData in DeletedParts)
      {
        ParentStack.DocumentViewInstance.DeleteModule(keyAndData.Key, 
          ref undoPartsToAdd, ref undoMatingPairs,
          ref undoNodesToAdd);
      }
      
      ParentStack.DocumentViewInstance.ProcessCommand(Command.CommandType.Command_ResetMatingRestorer);
      
      AfterExecute();
    }
  }
}
