/*
 * Undoable transparency switch: Before comes from the caller, while After is read from the
 * document in the constructor, so the object must be constructed only after the switch. Execute
 * applies After and Rollback applies Before, each also passing the other state.
 */
using System.Windows.Media.Media3D;

namespace CSharpPlugin.Operations
{
  public class OperationSwitchTransparency : Operation
  {
    public TransparencyCollection Before { get; private set; }
    public TransparencyCollection After { get; private set; }
    
    public OperationSwitchTransparency(OperationsStack parentStack, 
      CSharpPlugin.Parts.Camera.CameraState cameraStateBefore, TransparencyCollection before)
      : base(parentStack, cameraStateBefore)
    {
      Before = before;
      After = new TransparencyCollection(parentStack.DocumentViewInstance.Document);
    }

    public override void Rollback()
    {
      Before.ApplyToDocument(ParentStack.DocumentViewInstance.Document, After);
      AfterRollback();
    }
    
    public override void Execute()
    {
      After.ApplyToDocument(ParentStack.DocumentViewInstance.Document, Before);
      AfterExecute();
    }
  }
}
