/*
 * Undoable change of a mate's constraint type. The constructor takes Before from the caller and
 * snapshots After from the current placements. Execute sends Command_Mating_ApplyConstraintType
 * with the new type and the placements in Before, After order. Rollback sends the old type with
 * that order swapped, and both reset the mating restorer.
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
  public class OperationTuneMateApplyType : Operation
  {
    public PlacementsHybridCollection Before { get; private set; }
    public PlacementsHybridCollection After { get; private set; }

    int mateUID;
    MatingPair.MateType executeCommand;
    MatingPair.MateType undoCommand;
    
    public OperationTuneMateApplyType(OperationsStack parentStack, 
      CSharpPlugin.Parts.Camera.CameraState cameraStateBefore, int mateUID,
      MatingPair.MateType executeCommand, MatingPair.MateType undoCommand,
      PlacementsHybridCollection placementsBefore)
      : base(parentStack, cameraStateBefore)
    {
      // The mate for mateUID must exist, since its Environment is read without a check.
      var mate = ParentStack.DocumentViewInstance.Document.FindMate(mateUID);
      Before = placementsBefore;
      // For a component mate the snapshot covers only ItemB's superassembly; otherwise -1 is
      // passed.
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
      // The type enum travels as the integer argument, alongside an empty string argument.
      ParentStack.DocumentViewInstance.ProcessCommand(new Command(
        Command.CommandType.Command_Mating_ApplyConstraintType, 
        mateUID, (int)undoCommand, "", 
        After.AsString(), Before.AsString()
        ));
      
      ParentStack.DocumentViewInstance.ProcessCommand(Command.CommandType.Command_ResetMatingRestorer);

      AfterRollback();
    }
    
    public override void Execute()
    {
      ParentStack.DocumentViewInstance.ProcessCommand(new Command(
        Command.CommandType.Command_Mating_ApplyConstraintType, 
        mateUID, (int)executeCommand, "", 
        Before.AsString(), After.AsString()
        ));
      
      ParentStack.DocumentViewInstance.ProcessCommand(Command.CommandType.Command_ResetMatingRestorer);

      AfterExecute();
    }
  }
}
