/*
 * Undoable move of parts, recorded as two placement snapshots that are sent as strings through
 * Command_ApplyTransform. The constructor captures Before from the document. Finalize captures
 * After once the move is done, so Execute works only after Finalize has run.
 */
using System.Windows.Ink;
using System.Windows.Media.Media3D;
using CSharpPlugin.Import;
using Matrix3D = SharpDX.Matrix;
using Point3D = SharpDX.Vector3;
using Vector3D = SharpDX.Vector3;
using Quaternion = SharpDX.Quaternion;

namespace CSharpPlugin.Operations
{
  public class OperationMoveAssembly : Operation
  {
    public PlacementsCollection Before { get; private set; }
    public PlacementsCollection After { get; private set; }

    public OperationMoveAssembly(OperationsStack parentStack, 
      CSharpPlugin.Parts.Camera.CameraState cameraStateBefore)
      : base(parentStack, cameraStateBefore)
    {
      Before = parentStack.DocumentViewInstance.Document.GetPartsPlacements();
      After = null;
    }

    public override void Rollback()
    {
      ParentStack.DocumentViewInstance.ProcessCommand(new Command(Command.CommandType.Command_ApplyTransform, 
        0, 0, Before.AsString(), null, null));
      
      AfterRollback();
    }
    
    public override void Execute()
    {
      ParentStack.DocumentViewInstance.ProcessCommand(new Command(Command.CommandType.Command_ApplyTransform, 
        0, 0, After.AsString(), null, null));
      
      AfterExecute();
    }
    
    public override void Finalize(out bool hasChanges)
    {
      // The base result is discarded; hasChanges comes only from comparing the two snapshots, so
      // an unchanged placement set reports no change.
      base.Finalize(out var temp);
      After = ParentStack.DocumentViewInstance.Document.GetPartsPlacements();
      hasChanges = !Before.IsEquals(After);
    }
  }
}
