/*
 * Applies a change of a schematic's state together with side effects tied to entering or leaving
 * particular states. Entering BackgroundLoaded from another state deletes every graphical part,
 * entering Open enables harness file updates and leaving Open disables them. Both checks compare
 * against the current State, so the new state is assigned only after they run.
 */
using Melnotro.Sch.Core.ProjectUtils;
using Melnotro.Sch.Core.Design;
using RT_Workspace;
using Melnotro.Sch.Interfaces.Design;
using System.Linq;

namespace Melnotro.Sch.Core.DesignUtils
{
    public class SchematicStateProcessor
    {
        private readonly SchematicData schematic;

        public SchematicStateProcessor(SchematicData schematic)
        {
            this.schematic = schematic;
        }

        /// <summary>
        /// Gathers the SchData of every graphical part into one delete action and runs the builder
        /// only when the action reports changes, so a schematic without graphical parts is left
        /// untouched.
        /// </summary>
        public static void RemoveGraphicalPartsProcess(SchematicData schematic)
        {
            SchProcessAction processAction = new SchProcessAction(null, null);
            processAction.DeleteObjects(schematic.GetObjectsByType<Part>()
                .Where(part => part.ComponentKind == TComponentKind.eComponentKind_Graphical)
                .Select(part => part.SchData));
            if (processAction.HasChanges())
            {
                var builder = SchematicBuilder.Create(schematic, false);
                builder.ProcessObjectsSynchronized(processAction, false);
            }
        }

        /// <summary>
        /// The order matters: both helpers read schematic.State as the old state, and assigning it
        /// first would hide every transition; setting the same state again triggers nothing.
        /// </summary>
        public void ChangeStateAndProcess(Melnotro.Sch.Interfaces.Design.SchematicDataState newState)
        {
            ProcessChangeRelatedToBackgroundLoadedState(newState);
            ProcessChangeRelatedToOpenState(newState);

            schematic.State = newState;
        }

        private void ProcessChangeRelatedToBackgroundLoadedState(Melnotro.Sch.Interfaces.Design.SchematicDataState newState)
        {
            if (newState == Melnotro.Sch.Interfaces.Design.SchematicDataState.BackgroundLoaded &&
                     schematic.State != Melnotro.Sch.Interfaces.Design.SchematicDataState.BackgroundLoaded)
            {
                RemoveGraphicalPartsProcess(schematic);
            }
        }

        private void ProcessChangeRelatedToOpenState(Melnotro.Sch.Interfaces.Design.SchematicDataState newState)
        {
            if (newState == Melnotro.Sch.Interfaces.Design.SchematicDataState.Open && schematic.State != Melnotro.Sch.Interfaces.Design.SchematicDataState.Open)
            {
                schematic.HarnessDefinitions.EnableHarnessFileUpdates();
            }
            else if (newState != Melnotro.Sch.Interfaces.Design.SchematicDataState.Open && schematic.State == Melnotro.Sch.Interfaces.Design.SchematicDataState.Open)
            {
                schematic.HarnessDefinitions.DisableHarnessFileUpdates();
            }
        }
    }
}
