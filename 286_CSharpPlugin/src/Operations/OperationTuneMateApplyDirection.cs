/*
 * Undoable change of a mate's constraint direction. The constructor takes Before from the caller
 * and snapshots After from the current placements. Execute sends
 * Command_Mating_ApplyConstraintDirection with the new orientation and the placements in Before,
 * After order. Rollback sends the old orientation with that order swapped. Both then reset the
 * mating restorer.
 */
using CSharpPlugin.Import;
using CSharpPlugin.Parts.Matings;
using Matrix3D = SharpDX.Matrix;
using Point3D = SharpDX.Vector3;
using Vector3D = SharpDX.Vector3;
using Quaternion = SharpDX.Quaternion;

namespace CSharpPlugin.Operations
{
  public class OperationTuneMateApplyDirection : Operation
  {
    public PlacementsHybridCollection Before { get; private set; }
    public PlacementsHybridCollection After { get; private set; }
    
    int mateUID;
    MatingPair.MateOrientation executeCommand;
    MatingPair.MateOrientation undoCommand;
    
    public OperationTuneMateApplyDirection(OperationsStack parentStack, 
      CSharpPlugin.Parts.Camera.CameraState cameraStateBefore, int mateUID, 
      MatingPair.MateOrientation executeCommand, MatingPair.MateOrientation undoCommand,
      PlacementsHybridCollection placementsBefore)
      : base(parentStack, cameraStateBefore)
    {
      // FindMate must return a mate for mateUID, because its Environment is read without a check.
      var mate = ParentStack.DocumentViewInstance.Document.FindMate(mateUID);
      Before = placementsBefore;
      // Component mates limit the snapshot to ItemB's superassembly; other mates pass -1.
      After = new PlacementsHybridCollection(ParentStack.DocumentViewInstance,
        mate.Environment == MatingPair.MateEnvironment.Components
          ? mate.ItemB.SuperassemblyUID
          : -1);

      this.mateUID = mateUID;
      this.executeCommand = executeCommand;
      this.undoCommand = undoCommand;
    }

    public override void Rollback()
    {
      // The orientation enum is sent as the command's integer argument, and the string argument is
      // empty.
      ParentStack.DocumentViewInstance.ProcessCommand(new Command(
        Command.CommandType.Command_Mating_ApplyConstraintDirection, 
        mateUID, (int)undoCommand, "", After.AsString(), 
        Before.AsString()
      ));
      ParentStack.DocumentViewInstance.ProcessCommand(Command.CommandType.Command_ResetMatingRestorer);

      AfterRollback();
    }
    
    public override void Execute()
    {
      ParentStack.DocumentViewInstance.ProcessCommand(new Command(
        Command.CommandType.Command_Mating_ApplyConstraintDirection, 
        mateUID, (int)executeCommand, "", 
        Before.AsString(), After.AsString()
        ));
      
      ParentStack.DocumentViewInstance.ProcessCommand(Command.CommandType.Command_ResetMatingRestorer);

      AfterExecute();
    }
  }
}
