/*
 * Undoable visibility switch: Before comes from the caller, while After is read from the document
 * in the constructor, so the object must be constructed only after the switch. Execute and
 * Rollback each write one snapshot into the document.
 */
using System.Windows.Media.Media3D;

namespace CSharpPlugin.Operations
{
  public class OperationSwitchVisibility : Operation
  {
    public VisibilitiesCollection Before { get; private set; }
    public VisibilitiesCollection After { get; private set; }
    
    public OperationSwitchVisibility(OperationsStack parentStack, 
      CSharpPlugin.Parts.Camera.CameraState cameraStateBefore, VisibilitiesCollection before)
      : base(parentStack, cameraStateBefore)
    {
      Before = before;
      After = new VisibilitiesCollection(parentStack.DocumentViewInstance.Document);
    }

    public override void Rollback()
    {
      // The tree view and the 3D viewer are refreshed from the document data, so these calls must
      // follow ApplyToDocument.
      Before.ApplyToDocument(ParentStack.DocumentViewInstance.Document);
      ParentStack.DocumentViewInstance.UpdateVisibilityFromDataToTreeView();
      ParentStack.DocumentViewInstance.UpdateVisibilityFromDataTo3DViewer();
      AfterRollback();
    }
    
    public override void Execute()
    {
      After.ApplyToDocument(ParentStack.DocumentViewInstance.Document);
      ParentStack.DocumentViewInstance.UpdateVisibilityFromDataToTreeView();
      ParentStack.DocumentViewInstance.UpdateVisibilityFromDataTo3DViewer();
      AfterExecute();
    }
  }
}
