/*
 * Undoable unlock of one assembly node: Execute finds the node by UID anywhere in the tree-view
 * data and clears IsLocked, and Rollback sets it again.
 */
using System.Windows.Media.Media3D;

namespace CSharpPlugin.Operations
{
  public class OperationUnlockAssembly : Operation
  {
    public int AssemblyUID { 
      get; 
      private set; 
    }

    public OperationUnlockAssembly(OperationsStack parentStack,
      CSharpPlugin.Parts.Camera.CameraState cameraStateBefore, int assemblyUID)
      : base(parentStack, cameraStateBefore)
    {
      AssemblyUID = assemblyUID;
    }

    public override void Rollback()
    {
      // Writes true rather than a lock state saved before Execute.
      ParentStack.DocumentViewInstance.TreeViewPanelDataContext.FindRecursiveChild(AssemblyUID).IsLocked = true;
      
      AfterRollback();
    }
    
    public override void Execute()
    {
      ParentStack.DocumentViewInstance.TreeViewPanelDataContext.FindRecursiveChild(AssemblyUID).IsLocked = false;
      
      AfterExecute();
    }
  }
}
