/*
 * Concrete undoable steps for the assembly editor, each captured when the user acts and later
 * replayed through DocumentViewInstance commands. Move-component steps snapshot part and component
 * placements as PlacementsHybridCollection and apply one snapshot or the other as a hybrid
 * transform string. Start and finish steps switch the view between assembly and component editing
 * modes, and the finish step also restores mates that existed before. Mate and file-import steps
 * update both the data model and the viewer, then reset the mating restorer.
 */
using System;
using System.Collections.Generic;
using SharpDX;

using CSharpPlugin;
using CSharpPlugin.Parts.Camera;
using CSharpPlugin.DocumentPanel;
using CSharpPlugin.Export.TreeViewPanel;

namespace CSharpPlugin.Operations
{
    /// <summary>
    /// Records leaving component-move mode for one part: Before comes from the caller, and After is
    /// read from the document when the operation is constructed.
    /// </summary>
    public class OperationFinishMoveComponents : Operation
    {
        public int EditingPartUID { get; private set; }
        public PlacementsHybridCollection Before { get; private set; }
        public PlacementsHybridCollection After { get; private set; }
        public bool ChangesWasApplyed { get; private set; }
        public List<Parts.Matings.MatingPair> ComponentMatesBefore { get; private set; }

        public OperationFinishMoveComponents(OperationsStack parentStack, CameraState cameraStateBefore, int editingPartUID, PlacementsHybridCollection placementsBefore, List<Parts.Matings.MatingPair> componentMatesBefore, bool changesWasApplyed)
            : base(parentStack, cameraStateBefore)
        {
            if (changesWasApplyed)
                throw new Exception("NOT IMPLEMENTED!");

            EditingPartUID = editingPartUID;
            ChangesWasApplyed = changesWasApplyed;
            ComponentMatesBefore = componentMatesBefore;

            Before = placementsBefore;
            After = new PlacementsHybridCollection(ParentStack.DocumentViewInstance, EditingPartUID);
        }

        public override void Rollback()
        {
            if (ChangesWasApplyed)
                throw new Exception("NOT IMPLEMENTED!");

            // Undo re-enters component-move mode for the edited part, then puts back the stored
            // placements before re-adding the earlier mates.
            ParentStack.DocumentViewInstance.SwitchMode(OperationMode.MoveComponents, EditingPartUID, 0, null);
            ParentStack.DocumentViewInstance.ProcessCommand(new Command(Command.CommandType.Command_ApplyHybridTransform, EditingPartUID, 0, Before.AsString(), null, null));

            // Each former mate goes to the data model through AddMateOrReplace, is sent to the
            // viewer as a one-item MatesCollection, and is shown in the tree view; the replaced
            // flag is not read.
            foreach (var mate in ComponentMatesBefore)
            {
                bool replaced;
                ParentStack.DocumentViewInstance.Document.GetState_DataModel().GetMates().AddMateOrReplace(mate, out replaced);

                Parts.Matings.MatesCollection mates = new Parts.Matings.MatesCollection();
                mates.MatingPairs.Add(mate);
                ParentStack.DocumentViewInstance.ProcessCommand(new Command(Command.CommandType.Command_AddMates, 0, 0, mates.ToStr(), null, null));
                ParentStack.DocumentViewInstance.ApplyMatingPairToTreeView(mate, false);
            }

            AfterRollback();
        }

        public override void Execute()
        {
            if (ChangesWasApplyed)
                throw new Exception("NOT IMPLEMENTED!");

            // Redo returns to assembly-move mode only; placements are not reapplied here.
            ParentStack.DocumentViewInstance.SwitchMode(OperationMode.MoveAssemblies, 0, 0, null);
            AfterExecute();
        }

    }

    /// <summary>
    /// Records a change of placements made while editing one part's components. Before is read at
    /// construction and After at Finalize, so the operation is created before the move and pushed
    /// after it.
    /// </summary>
    public class OperationMoveComponents : Operation
    {
        public int EditingPartUID { get; private set; }
        public PlacementsHybridCollection Before { get; private set; }
        public PlacementsHybridCollection After { get; private set; }

        public OperationMoveComponents(OperationsStack parentStack, CameraState cameraStateBefore, int editingPartUID)
            : base(parentStack, cameraStateBefore)
        {
            EditingPartUID = editingPartUID;

            Before = new PlacementsHybridCollection(ParentStack.DocumentViewInstance, EditingPartUID);
            After = null;
        }

        public override void Rollback()
        {
            ParentStack.DocumentViewInstance.ProcessCommand(new Command(Command.CommandType.Command_ApplyHybridTransform, EditingPartUID, 0, Before.AsString(), null, null));
            AfterRollback();
        }

        public override void Execute()
        {
            // After stays null until Finalize; OperationsStack.Push finalizes before storing, so
            // any operation reached by Redo has After set.
            ParentStack.DocumentViewInstance.ProcessCommand(new Command(Command.CommandType.Command_ApplyHybridTransform, EditingPartUID, 0, After.AsString(), null, null));
            AfterExecute();
        }

        public override void Finalize(out bool hasChanges)
        {
            bool oldCameraHasChanges;
            // The base call records the camera after-state; its always-true flag is ignored, and
            // change detection relies on placements instead. Example: if no part or component
            // matrix moved, Before.IsEquals(After) is true, hasChanges is false, and Push drops
            // the operation.
            base.Finalize(out oldCameraHasChanges);

            After = new PlacementsHybridCollection(ParentStack.DocumentViewInstance, EditingPartUID);
            hasChanges = !Before.IsEquals(After);
        }
    }

    /// <summary>
    /// Records entering component-move mode for a part and remembers the mode to return to on undo.
    /// </summary>
    public class OperationStartMoveComponents : Operation
    {
        public int EditingPartUID { get; private set; }
        public OperationMode OperationBefore { get; private set; }

        public OperationStartMoveComponents(OperationsStack parentStack, CameraState cameraStateBefore, int editingPartUID, OperationMode operationBefore)
            : base(parentStack, cameraStateBefore)
        {
            EditingPartUID = editingPartUID;
            OperationBefore = operationBefore;
        }

        public override void Rollback()
        {
            ParentStack.DocumentViewInstance.SwitchMode(OperationBefore, EditingPartUID, 0, null);
            AfterRollback();
        }

        public override void Execute()
        {
            ParentStack.DocumentViewInstance.SwitchMode(OperationMode.MoveComponents, EditingPartUID, 0, null);
            AfterExecute();
        }
    }

    /// <summary>
    /// Records adding one mate. The mate is copied, Before comes from the caller, and After is read
    /// from the document at construction, so construction follows applying the mate.
    /// </summary>
    public class OperationAddMate : Operation
    {
        public PlacementsHybridCollection Before { get; private set; }
        public PlacementsHybridCollection After { get; private set; }
        public Parts.Matings.MatingPair NewMate { get; private set; }

        public OperationAddMate(OperationsStack parentStack, CameraState cameraStateBefore, Parts.Matings.MatingPair mate, PlacementsHybridCollection placementsBeforeMate)
            : base(parentStack, cameraStateBefore)
        {
            NewMate = new Parts.Matings.MatingPair(mate);
            Before = placementsBeforeMate;
            // For a component mate, the superassembly owning ItemB supplies the component
            // snapshot; any other environment passes -1, which leaves component placements null.
            After = new PlacementsHybridCollection(ParentStack.DocumentViewInstance, mate.Environment == Parts.Matings.MatingPair.MateEnvironment.Components ? mate.ItemB.SuperassemblyUID : -1);
        }

        public override void Rollback()
        {
            ParentStack.DocumentViewInstance.RemoveMatingPair(NewMate);
            // The part UID argument is 0 here; the placement string itself carries the owning part
            // for component entries, as '?Comp|uid'.
            ParentStack.DocumentViewInstance.ProcessCommand(new Command(Command.CommandType.Command_ApplyHybridTransform, 0, 0, Before.AsString(), null, null));
            ParentStack.DocumentViewInstance.ProcessCommand(Command.CommandType.Command_ResetMatingRestorer);
            AfterRollback();
        }

        public override void Execute()
        {
            bool replaced;
            ParentStack.DocumentViewInstance.Document.GetState_DataModel().GetMates().AddMateOrReplace(NewMate, out replaced);

            Parts.Matings.MatesCollection mates = new Parts.Matings.MatesCollection();
            mates.MatingPairs.Add(NewMate);
            // Both placement snapshots travel with the add command, alongside the one-mate
            // collection.
            ParentStack.DocumentViewInstance.ProcessCommand(new Command(Command.CommandType.Command_AddMates, 0, 0, mates.ToStr(), Before.AsString(), After.AsString()));
            ParentStack.DocumentViewInstance.ApplyMatingPairToTreeView(NewMate, false);
            ParentStack.DocumentViewInstance.ProcessCommand(Command.CommandType.Command_ResetMatingRestorer);
            AfterExecute();
        }
    }

    /// <summary>
    /// Records importing a file into the document; the constructor receives the GUID used for the
    /// import and the IDs of the parts and mates it created.
    /// </summary>
    public class OperationAddMBA : Operation
    {
        public string FileName { get; private set; }
        public string NewGUID { get; private set; }
        public List<string> LoadedPartsDMUniqueIDs { get; private set; }
        public List<int> LoadedMatesIDs { get; private set; }

        public OperationAddMBA(OperationsStack parentStack, CameraState cameraStateBefore, string fileName, string newGUID, List<string> loadedPartsDMUniqueIDs, List<int> loadedMatesIDs)
            : base(parentStack, cameraStateBefore)
        {
            FileName = fileName;
            NewGUID = newGUID;
            LoadedPartsDMUniqueIDs = loadedPartsDMUniqueIDs;
            LoadedMatesIDs = loadedMatesIDs;
        }

        public override void Rollback()
        {
            // Mates created by the import are removed first, then each loaded module is deleted by
            // its data-model unique ID.
            foreach (int id in LoadedMatesIDs)
            {
                Parts.Matings.MatingPair mate = ParentStack.DocumentViewInstance.Document.FindMate(id);
                ParentStack.DocumentViewInstance.RemoveMatingPair(mate);
            }

            foreach (string dmUID in LoadedPartsDMUniqueIDs)
            {
                // These lists collect what DeleteModule removed, but they are dropped after each
                // call.
                List<KeyValuePair<string, PCBLoad.PartDesignData>> deletedData = new List<KeyValuePair<string, PCBLoad.PartDesignData>>();
                List<Parts.Matings.MatingPair> deletedMates = new List<Parts.Matings.MatingPair>();
                List<Tuple<DocumentTreeNode, DocumentTreeNode>> missedReconnectionsList = new List<Tuple<DocumentTreeNode, DocumentTreeNode>>();
                ParentStack.DocumentViewInstance.DeleteModule(dmUID, ref deletedData, ref deletedMates, ref missedReconnectionsList);
            }

            ParentStack.DocumentViewInstance.ProcessCommand(Command.CommandType.Command_ResetMatingRestorer);
            AfterRollback();
        }

        public override void Execute()
        {
            List<string> loadedPartsUIDsList;
            List<int> newMatesIUIDsList;

            // The loader is chosen by CppBridge.UseOpenCascade; both loaders receive the same
            // NewGUID as the original import.
            if (CppBridge.UseOpenCascade)
                ParentStack.DocumentViewInstance.LoadDocumentFromFile(FileName, out loadedPartsUIDsList, out newMatesIUIDsList, true, false, NewGUID, "", "");
            else
                ParentStack.DocumentViewInstance.LoadDocumentFromFileC3D(FileName, out loadedPartsUIDsList, out newMatesIUIDsList, true, false, NewGUID, "", "");
            ParentStack.DocumentViewInstance.Document.SetModified(true);
            ParentStack.DocumentViewInstance.ProcessCommand(Command.CommandType.Command_ResetMatingRestorer);
            AfterExecute();
        }
    }
}
