/*
 * Undoable lock of one assembly node: Execute finds the node by UID anywhere in the tree-view data
 * and sets IsLocked, and Rollback clears it.
 */
using System.Windows.Media.Media3D;

namespace CSharpPlugin.Operations
{
  public class OperationLockAssembly : Operation
  {
    public int AssemblyUID { get; private set; }

    public OperationLockAssembly(OperationsStack parentStack,
      CSharpPlugin.Parts.Camera.CameraState cameraStateBefore, int assemblyUID)
      : base(parentStack, cameraStateBefore)
    {
      AssemblyUID = assemblyUID;
    }

    public override void Rollback()
    {
      // Writes false rather than a lock state saved before Execute.
      ParentStack.DocumentViewInstance.TreeViewPanelDataContext.FindRecursiveChild(AssemblyUID).IsLocked = false;
      
      AfterRollback();
    }
    
    public override void Execute()
    {
      ParentStack.DocumentViewInstance.TreeViewPanelDataContext.FindRecursiveChild(AssemblyUID).IsLocked = true;
      
      AfterExecute();
    }
  }
}
