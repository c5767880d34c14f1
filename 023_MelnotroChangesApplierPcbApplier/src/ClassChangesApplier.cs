/*
 * Applies added, removed and updated object classes to the destination board. Classes are resolved
 * only through a handle-to-class dictionary that this instance fills when it adds a class. So a
 * remove or update for a class this instance did not add is reported as not found. Adding needs a
 * valid ClassKind and a non-empty handle. It then creates the class, sets its properties, stamps
 * the handle, records it and adds it to the board, in that order. Update sets the properties first
 * and then adds or removes members by name, based on the "Items" collection difference.
 */
using TeldeZa.Contracts;
using TeldeZa.Helpers;
using ChangesUtilities.Kinds;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;
using static TeldeZa.Helpers.EdpHelper;
using static TeldeZa.Helpers.PcbHandles;

namespace Melnotro.ChangesApplier.Pcb.Appliers
{
    /// <summary>
    /// Applies changes to Classes in PCB documents
    /// </summary>
    internal class ClassChangesApplier : BaseChangesApplier
    {
        /// <summary>
        /// Keyed by change handle and filled only in HandleAddObject. A second add with the same
        /// handle overwrites the earlier entry.
        /// </summary>
        private Dictionary<string, IPCB_ObjectClass> classesDict = new Dictionary<string, IPCB_ObjectClass>();

        /// <summary>
        /// Initializes a new instance of the ClassChangesApplier class
        /// </summary>
        /// <param name="client">EDP client interface</param>
        /// <param name="logger">Logger interface</param>
        public ClassChangesApplier(IClient client, ILogger? logger = null)
            : base(client, logger)
        {
        }

        /// <inheritdoc />
        public override bool IsSupportedObjectKind(string objectKind)
        {
            return objectKind == "ObjectClass";
        }

        /// <summary>
        /// Finds a Class by its handle
        /// </summary>
        /// <param name="handle">The handle to search for</param>
        /// <returns>The Class found or null</returns>
        private IPCB_ObjectClass? FindClassByHandle(string handle)
        {
            // This is a dictionary lookup only, so the board itself is never searched.
            if (classesDict.TryGetValue(handle, out var pcbClass))
                return pcbClass;

            return null;
        }

        /// <inheritdoc />
        protected override void HandleAddObject(ICMP_ObjectDifference changes, object? parentObject = null)
        {
            // The full property list is used both to read ClassKind and to set properties.
            var propertyValues = DiffHelper.EnumeratePropertyValues(changes).ToList();

            ICMP_PropertyValue? classKind = DiffHelper.FindPropertyByName(propertyValues, PropertyNames.ClassKind);
            // A missing ClassKind, or one that does not parse as TClassMemberKind, stops the add
            // before anything is created.
            if (classKind is null || !GetEnumValue<TClassMemberKind>(classKind, out var typedKind))
            {
                LogWithCallback(changes, false, "TargetNotFound",
                   $"Cannot add \"{changes.GetDisplayText()}\" because property \"{PropertyNames.ClassKind}\" not found or invalid");
                return;
            }

            // The handle is checked after the kind, so a change lacking both is reported as a
            // ClassKind problem.
            if (string.IsNullOrEmpty(changes.GetHandle()))
            {
                LogWithCallback(changes, false, "InvalidArgument",
                    "Cannot add \"" + changes.GetDisplayText() + "\" because object handle is empty");
                return;
            }

            // The class is created before its properties are set. If setting fails, the method
            // returns before the handle, dictionary or board are touched.
            IPCB_ObjectClass pcbClass = EdpHelper.CreateObjectClass(Client, typedKind);
            if (propertyValues.Any() && !SetClassProperties(changes, pcbClass, propertyValues))
            {
                LogWithCallback(changes, false, "UnknownError", "Cannot add \"" + changes.GetDisplayText() + "\"");
                return;
            }

            // The handle is stamped only after the properties succeed, then recorded and added to
            // the board.
            PcbHandles.SetHandle(pcbClass, changes.GetHandle());
            classesDict[changes.GetHandle()] = pcbClass;
            DestinationBoard.AddPCBObject(pcbClass);
            HasModifications = true;

            LogWithCallback(changes, true, "Success", "\"" + changes.GetDisplayText() + "\" added");
        }

        /// <inheritdoc />
        protected override void HandleRemoveObject(ICMP_ObjectDifference changes, object? parentObject = null)
        {
            // Only classes recorded by an earlier add in this instance can be found.
            IPCB_ObjectClass? pcbClass = FindClassByHandle(changes.GetHandle());
            if (pcbClass is null)
            {
                LogWithCallback(changes, false, "TargetNotFound",
                    "Cannot remove \"" + changes.GetDisplayText() + "\" because it was not found");
                return;
            }

            // The dictionary entry is left in place after removal.
            DestinationBoard.RemovePCBObject(pcbClass);
            HasModifications = true;
            LogWithCallback(changes, true, "Success", "\"" + changes.GetDisplayText() + "\" removed");
        }

        /// <inheritdoc />
        protected override void HandleUpdateObject(ICMP_ObjectDifference changes, object? parentObject = null)
        {
            IPCB_ObjectClass? pcbClass = FindClassByHandle(changes.GetHandle());
            if (pcbClass is null)
            {
                LogWithCallback(changes, false, "TargetNotFound",
                    "Cannot update \"" + changes.GetDisplayText() + "\" because it was not found");
                return;
            }

            var propertyValues = DiffHelper.ConvertToPropertyValues(DiffHelper.EnumeratePropertyDifferences(changes)).ToList();

            // An empty difference list skips property setting and goes straight to the member
            // changes.
            if (propertyValues.Any() && !SetClassProperties(changes, pcbClass, propertyValues))
            {
                LogWithCallback(changes, false, "UnknownError", "Cannot update \"" + changes.GetDisplayText() + "\"");
                return;
            }
            // Member edits run after the property writes, in a separate modify bracket.
            AddRemoveClassMembers(pcbClass, changes);

            HasModifications = true;
            LogWithCallback(changes, true, "Success", "\"" + changes.GetDisplayText() + "\" updated");
        }

        /// <summary>
        /// Wasn't able to find out how to set/get ObjectClass.Members. To overcome this added/removed items to collection ObjectClasses of destination board
        /// are taken from changes and invoked methods ObjectClass.AddMemberByName/RemoveMemberByName
        /// </summary>
        /// <param name="objectClass"></param>
        /// <param name="changes"></param>
        private void AddRemoveClassMembers(IPCB_ObjectClass objectClass, ICMP_ObjectDifference changes)
        {
            // EndModify is in the finally block, so it also runs on the early return when there is
            // no "Items" difference.
            objectClass.BeginModify();
            try
            {
                // Searches the property differences for the collection difference named "Items".
                // Null means there are no member changes.
                var diff = CommonHelper.FindCollectionDifferenceByName(DiffHelper.EnumeratePropertyDifferences(changes), "Items");
                if (diff == null)
                    return;

                // Each expanded item carries its own changes kind, and kinds other than Added and
                // Removed are ignored.
                foreach (var item in CommonHelper.ExpandCollection(diff))
                {

                    switch (item.GetChangesKind())
                    {
                        case TCMP_ChangesKind.Added:
                            // The member is added by the item's name.
                            objectClass.AddMemberByName(item.GetName());
                            break;
                        case TCMP_ChangesKind.Removed:
                            ((objectClass as PCBInterfaces.IPCB_ObjectClass3)!).RemoveMemberByName(item.GetName());
                            break;
                    }
                }
            }
            finally
            {
                objectClass.EndModify();
            }
        }

        /// <summary>
        /// Adds the comma separated members to the class
        /// </summary>
        private void AddClassMembers(IPCB_ObjectClass objectClass, ICMP_PropertyValue propValue)
        {
            // A null or empty value adds nothing.
            if (propValue.GetValue().IsNullOrEmpty())
                return;

            // Splits on commas and trims each part. For example, "A, B" adds members "A" and "B".
            foreach (var item in propValue.GetValue().Split(',').Select(s => s.Trim()).ToList())
            {
                objectClass.AddMemberByName(item);
            }
        }

        /// <summary>
        /// Sets properties on a class
        /// </summary>
        private bool SetClassProperties(ICMP_ObjectDifference changes, IPCB_ObjectClass objectClass, IEnumerable<ICMP_PropertyValue> propertyValues)
        {
            // An empty list returns false here, unlike the board region applier. Both callers
            // guard against empty lists before calling.
            if (!propertyValues.Any())
                return false;

            // EndModify runs in the finally block, even when a setter throws.
            objectClass.BeginModify();
            try
            {
                // The base properties add at most 1 to the count, however many of them were set.
                int validPropertyCount = SetBaseProperties(changes, objectClass, propertyValues) ? 1 : 0;

                foreach (var propValue in propertyValues)
                {
                    switch (propValue.GetName())
                    {
                        case PropertyNames.Name:
                            objectClass.SetState_Name(propValue.GetValue());
                            validPropertyCount++;
                            break;

                        case PropertyNames.IsSuperClass:
                            // SetBoolValue parses the value and, on success, applies it as the
                            // super-class flag.
                            if (!SetBoolValue(changes, propValue, value => objectClass.SetState_SuperClass(value)))
                                break;
                            validPropertyCount++;
                            break;

                        case "Members":
                            // Members is counted even when its value is empty and nothing is
                            // added.
                            AddClassMembers(objectClass, propValue);
                            validPropertyCount++;
                            break;

                        // Ignore these properties
                        case "Net":
                        case "Layer":
                        case "UniqueId":
                        case "UnionIndex":
                        case "IsTearDrop":
                        case "Expansion.SolderMask.Mode":
                        case "Expansion.SolderMask":
                        case "Expansion.PasteMask.Mode":
                        case "Expansion.PasteMask":
                        case "IsKeepOut":
                        case "IsKeepOutForTrack":
                        case "IsKeepOutForTHPad":
                        case "IsKeepOutForCopper":
                        case "IsKeepOutForSMDPad":
                        case "IsKeepOutForVia":
                            break;

                        default:
                            // An unknown property is logged, and the other properties are still
                            // applied.
                            LogWithCallback(changes, false, "NotImplemented",
                                $"Applier for property \"{propValue.GetName()}\" of \"{changes.GetDisplayText()}\" not implemented");
                            break;
                    }
                }

                // For example, Name plus an unknown property gives 1 and returns true. A list of
                // only ignored names with no base property set gives 0, and the caller logs
                // UnknownError.
                return validPropertyCount > 0;
            }
            finally
            {
                objectClass.EndModify();
            }
        }
    }
}
