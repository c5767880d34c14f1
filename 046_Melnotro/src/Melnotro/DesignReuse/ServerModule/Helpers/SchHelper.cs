/*
 * Extension helpers over the schematic server. They reach the robot manager to post messages,
 * expose selections and container contents as sequences, collect the direct children of a
 * schematic block, and map the pins of given schematic components to net names. GetPinNets links
 * the schematic to the compiled project: it indexes pins by component, compiles the project, then
 * walks the project's nets between BeginRead and EndRead. Each net pin is resolved back to a
 * schematic pin.
 */
using Melnotro.Dxp.Interfaces;
using DMObjectInteraction.Interfaces;
using RT_ClientServerInterface;
using RT_Workspace;
using Rt_Schematic;
using Rt_UnifiedDataModel;
using SCHInterfaces;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.DesignReuse.ServerModule.Helpers
{
    public static partial class SchHelper
    {
        #region Robot
        public static ISch_RobotManager SchRobotManager()
        {
            return SCH.GlobalVars.SchServer.GetState_RobotManager();
        }

        public static void SendMessage(this ISch_RobotManager robotManager, ushort messageId)
        {
            // A null manager is ignored; only the message id is supplied, and the other arguments
            // are null.
            robotManager?.SendMessage(null, null, messageId, null);
        }
        #endregion

        #region Iterators
        public static IEnumerable<IGraphicalObject> GetSelectedObjects(this ISheet sheet)
        {
            var selectedObjects = sheet.GetState_SelectedObjects();
            // A null selection gives an empty sequence rather than an error.
            if (selectedObjects == null)
            {
                yield break;
            }
            for (int count = selectedObjects.Count(), i = 0; i < count; i++)
            {
                yield return selectedObjects.At(i);
            }
        }

        private static IEnumerable<ISch_BasicContainer> Iterate(this ISch_BasicContainer container, TIterationDepth depth, params TObjectId[] objectIds)
        {
            // Created on the first MoveNext and destroyed in finally when enumeration ends or the
            // enumerator is disposed.
            var iterator = container.SchIterator_Create();
            try
            {
                // With no ids no object filter is added, so every object at the chosen depth is
                // returned.
                if (objectIds.Length > 0)
                {
                    var objectSet = new TObjectSet(objectIds);
                    iterator.AddFilter_ObjectSet(ref objectSet);
                }
                iterator.SetState_IterationDepth(depth);
                for (var item = iterator.FirstSchObject(); item != null; item = iterator.NextSchObject())
                {
                    yield return item;
                }
            }
            finally
            {
                container.SchIterator_Destroy(ref iterator);
            }
        }

        private static IEnumerable<ISch_BasicContainer> IterateFirstLevel(this ISch_BasicContainer container, params TObjectId[] objectIds)
        {
            return container.Iterate(TIterationDepth.eIterateFirstLevel, objectIds);
        }
        #endregion

        #region Schematic Blocks
        public static IEnumerable<IGraphicalObject> GetSchematicBlockObjects(this IGraphicalObject schematicBlock)
        {
            var list = new Melnotro.Edp.Classes.Utils.SafeInterfaceList(null);
            // Collects the block's first-level children into the list; only those flagged as
            // schematic block objects are yielded.
            schematicBlock.GetIteratedObjects(TIterationDepth.eIterateFirstLevel, list);
            for (int count = list.GetCount_ISafeInterfaceList(), i = 0; i < count; i++)
            {
                // The cast throws if a list entry is not an IGraphicalObject.
                var child = (IGraphicalObject)list.Get_ISafeInterfaceList(i);
                if (child.GetState_IsSchematicBlockObject())
                {
                    yield return child;
                }
            }
        }

        public static IEnumerable<ISchComponent> GetSchematicBlockComponents(this IGraphicalObject schematicBlock)
        {
            return schematicBlock.GetSchematicBlockObjects().OfType<ISchComponent>();
        }

        public static Dictionary<string, string> GetPinNets(IProject project, IEnumerable<ISchComponent> schComponents)
        {
            // Dictionary<$"{component.GetState_UniqueId()}-{pin.GetState_Name()}", net>
            var pinNets = new Dictionary<string, string>();
            var componentsByPin = new Dictionary<ISchPin, ISchComponent>();
            foreach (var comp in schComponents)
            {
                foreach (var pin in comp.GetPins())
                {
                    // TryAdd keeps the first component for a pin that appears more than once.
                    componentsByPin.TryAdd(pin, comp);
                }
            }
            project.DM_Compile();
            var dataModel = project.DM_DataModel();
            // EndRead runs in finally, so the read bracket is closed even if a lookup throws.
            dataModel.BeginRead();
            try
            {
                // Both sequences are materialized with ToList before the loops; GetNets skips
                // inferred and bus-element nets.
                foreach (var net in project.GetNets().ToList())
                {
                    foreach (var netItem in net.GetPins().ToList())
                    {
                        // Net items whose schematic handle does not resolve to an ISchPin, or
                        // whose pin belongs to none of the given components, are ignored.
                        if (dataModel.SupportsInterface(netItem.DM_SchHandle(), out var o) && o is ISchPin pin
                            && componentsByPin.TryGetValue(pin, out var comp))
                        {
                            // For example, a component with unique id X1 and pin name 5 gives the
                            // key X1-5, mapped to the net's full name; if a later net yields the
                            // same key, the first name is kept.
                            var key = $"{comp.GetState_UniqueId()}-{pin.GetState_Name()}";
                            pinNets.TryAdd(key, net.DM_FullNetName());
                        }
                    }
                }
            }
            finally
            {
                dataModel.EndRead();
            }
            // Pins found on no net have no entry in the result.
            return pinNets;
        }
        #endregion
    }
}
