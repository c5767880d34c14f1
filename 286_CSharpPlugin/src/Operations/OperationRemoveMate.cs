/*
 * Undoable removal of one mate. The constructor keeps a copy of the mate and, only when a Before
 * placement set is given, snapshots the current placements as After. Execute removes the mate and,
 * if After exists, applies it as a hybrid transform. Rollback puts the mate back into the data
 * model, asks the view to add it with or without the two placement strings, and restores it in the
 * tree view.
 */
using CSharpPlugin.Parts.Matings;

namespace CSharpPlugin.Operations
{
  public class OperationRemoveMate : Operation
  {
    public MatingPair DeletedMate { get; private set; }
    public PlacementsHybridCollection Before { get; private set; }
    public PlacementsHybridCollection After { get; private set; }
    
    public OperationRemoveMate(OperationsStack parentStack, 
      CSharpPlugin.Parts.Camera.CameraState cameraStateBefore, MatingPair deletedMate, PlacementsHybridCollection placementsBefore)
      : base(parentStack, cameraStateBefore)
    {
      Before = placementsBefore;
      DeletedMate = new MatingPair(deletedMate);
      After = null;
      if (Before != null)
      {
        // For a mate between components the snapshot is limited to the superassembly of ItemB;
        // other mates pass -1.
        After = new PlacementsHybridCollection(ParentStack.DocumentViewInstance, 
          DeletedMate.Environment == MatingPair.MateEnvironment.Components
            ? DeletedMate.ItemB.SuperassemblyUID
            : -1);
      }
    }

    public override void Rollback()
    {
      // The out value telling whether an existing mate was replaced is ignored.
      ParentStack.DocumentViewInstance.Document.GetState_DataModel().GetMates().AddMateOrReplace(DeletedMate, out var _);

      
      MatesCollection matesCollection = new MatesCollection();
      matesCollection.MatingPairs.Add(DeletedMate);

      if (Before == null)
      {
        ParentStack.DocumentViewInstance.ProcessCommand(new Command(Command.CommandType.Command_AddMates, 0, 0, matesCollection.ToStr(),
          null, null));
      }
      else
      {
        ParentStack.DocumentViewInstance.ProcessCommand(new Command(Command.CommandType.Command_AddMates, 0, 0, matesCollection.ToStr(),
          After.AsString(), Before.AsString()));
      }

      ParentStack.DocumentViewInstance.ApplyMatingPairToTreeView(DeletedMate, false);
      AfterRollback();
    }
    public override void Execute()
    {
      ParentStack.DocumentViewInstance.RemoveMatingPair(DeletedMate);
      if (After != null)
      {
        ParentStack.DocumentViewInstance.ProcessCommand(new Command(Command.CommandType.Command_ApplyHybridTransform, 
          0, 0, After.AsString(), null, null));
      }

      AfterExecute();
    }
  }
}
