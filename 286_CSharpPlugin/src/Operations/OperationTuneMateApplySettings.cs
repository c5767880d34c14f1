/*
 * Undoable change of a mate's constraint settings, with each direction given as a command string.
 * Execute and Rollback send Command_Mating_ApplyConstraintSettings with the new or old string and
 * the placements in matching order, then reset the mating restorer. Successive settings changes on
 * the same mate can merge into one undo step.
 */
using System.Windows.Ink;
using System.Windows.Media.Media3D;
using CSharpPlugin.Import;
using CSharpPlugin.Parts.Matings;
using Matrix3D = SharpDX.Matrix;
using Point3D = SharpDX.Vector3;
using Vector3D = SharpDX.Vector3;
using Quaternion = SharpDX.Quaternion;

namespace CSharpPlugin.Operations
{
  public class OperationTuneMateApplySettings : Operation
  {
    public PlacementsHybridCollection Before { get; private set; }
    public PlacementsHybridCollection After { get; private set; }
    
    int mateUID;
    string executeCommand;
    string undoCommand;
    
    public OperationTuneMateApplySettings(OperationsStack parentStack, 
      CSharpPlugin.Parts.Camera.CameraState cameraStateBefore, int mateUID, 
      string executeCommand, string undoCommand,
      PlacementsHybridCollection placementsBefore, AppendingGroup appendingGroup)
      : base(parentStack, cameraStateBefore)
    {
      // The mate for mateUID must exist, since its Environment is read without a check.
      var mate = ParentStack.DocumentViewInstance.Document.FindMate(mateUID);
      Before = placementsBefore;
      After = new PlacementsHybridCollection(ParentStack.DocumentViewInstance,
        mate.Environment == MatingPair.MateEnvironment.Components
          ? mate.ItemB.SuperassemblyUID
          : -1);
      this.mateUID = mateUID;
      this.executeCommand = executeCommand;
      this.undoCommand = undoCommand;

      Group = appendingGroup;
    }

    public override void Rollback()
    {
      ParentStack.DocumentViewInstance.ProcessCommand(new Command(
        Command.CommandType.Command_Mating_ApplyConstraintSettings, 
        mateUID, 0, undoCommand, After.AsString(), 
        Before.AsString()
      ));
      ParentStack.DocumentViewInstance.ProcessCommand(Command.CommandType.Command_ResetMatingRestorer);

      AfterRollback();
    }
    
    public override void Execute()
    {
      ParentStack.DocumentViewInstance.ProcessCommand(new Command(
        Command.CommandType.Command_Mating_ApplyConstraintSettings, 
        mateUID, 0, executeCommand, Before.AsString(), After.AsString()
        ));
      
      ParentStack.DocumentViewInstance.ProcessCommand(Command.CommandType.Command_ResetMatingRestorer);

      AfterExecute();
    }
    
    public override bool CanAppend(Operation operation)
    {
      if (operation is not OperationTuneMateApplySettings op)
        return false;
      
      // Only changes to the same mate merge; for a different mateUID the base check is never
      // reached.
      if (mateUID != op.mateUID)
        return false;
      
      return base.CanAppend(operation);
    }
    
    public override void Append(Operation operation)
    {
      // Relies on CanAppend having accepted the operation, since the as cast gives null for any
      // other type.
      var op = operation as OperationTuneMateApplySettings;

      // The merged step keeps its own undoCommand and Before but takes the later execute string
      // and After: settings A to B, then B to C, on one mate become one step that redoes to C and
      // undoes to A.
      executeCommand = op.executeCommand;
      After = op.After;
    }
  }
}
