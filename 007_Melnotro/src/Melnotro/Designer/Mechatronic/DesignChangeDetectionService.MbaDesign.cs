/*
 * Compares the objects of two mechatronic designs and turns their differences into change view
 * models. DetectMbaDesignChanges splits the children into paired, added and removed objects. It
 * emits Added and Removed items directly and runs each pair through CompareMbaObject. That method
 * reports a Moved item when the transforms differ beyond tolerance, and otherwise dispatches by
 * object kind. FindPairsForGroups matches old objects to new ones greedily by the squared
 * translation distance from MbaObjectsDistance.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Design;
using Melnotro.Designer.Mechatronic.Contracts.Design.Board;
using Melnotro.Designer.Mechatronic.Contracts.Design.Changes;
using Melnotro.Designer.Mechatronic.Contracts.Design.Shapes;
using static Melnotro.Designer.Mechatronic.Contracts.LogEntry;
using Melnotro.Designer.Mechatronic.Contracts.Settings.Caching;
using Melnotro.Designer.Mechatronic.Contracts.Settings.Preferences;
using Melnotro.Designer.Mechatronic.Contracts.Utilities;
using Melnotro.Designer.Mechatronic.Properties;

namespace Melnotro.Designer.Mechatronic
{
    internal partial class DesignChangeDetectionService : IDesignChangeDetectionService
    {
        /// <summary>
        /// Returns true only for a PCB part that is an IMbaPartPcb and whose ManagedProjectGuid
        /// matches some project ID in the list. A null list counts every such part as present,
        /// while an empty list matches none. Any other kind, or a PcbPart kind that fails the cast,
        /// gives false.
        /// </summary>
        bool IsChildPcbProjectOnServer(IMbaObject mbaObject, List<ProjectData> childPcbProjects)
        {
            if (mbaObject.ObjectKind == MbaObjectKind.PcbPart)
            {
                IMbaPartPcb partPcb = mbaObject as IMbaPartPcb;

                if (partPcb != null)
                {
                    return childPcbProjects == null || childPcbProjects.Any(data => data.ID == partPcb.ManagedProjectGuid);
                }
            }

            return false;
        }

        /// <summary>
        /// Pairs greedily in old-group order: each old object takes the nearest new object not yet
        /// taken, so an earlier old object can claim a match that a later one was closer to. Keys
        /// are old objects and values are new ones. Surplus old objects get no entry, and surplus
        /// new objects stay unpaired.
        /// </summary>
        Dictionary<IMbaObject, IMbaObject> FindPairsForGroups(IGrouping<string, IMbaObject> newGroup, IGrouping<string, IMbaObject> oldGroup)
        {
            var result = new Dictionary<IMbaObject, IMbaObject>();

            foreach (var oldObject in oldGroup)
            {
                // Except drops new objects already used as values and also collapses duplicates.
                // OrderBy is stable, so on equal distances the first object in newGroup order
                // wins.
                var newObject = newGroup.Except(result.Values).OrderBy(o => MbaObjectsDistance(oldObject, o)).FirstOrDefault();
                if (newObject != null)
                {
                    result.Add(oldObject, newObject);
                }
            }

            return result;
        }

        /// <summary>
        /// Gives the squared translation distance between the two transforms, with no square root
        /// since the value only ranks candidates. For example, a difference of (3, 4, 0) gives 25.
        /// Rotation parts of the difference do not enter the value.
        /// </summary>
        double MbaObjectsDistance(IMbaObject l, IMbaObject r)
        {
            var distance = BodyTransformation.FromTransformationMatrix(l.Transform - r.Transform);
            return distance.TranslationX * distance.TranslationX + distance.TranslationY * distance.TranslationY + distance.TranslationZ * distance.TranslationZ;
        }

        /// <summary>
        /// PCB parts map to the PCB panel snapshot type, and every other kind maps to the body
        /// snapshot type.
        /// </summary>
        private DataChangeObjectType ConvertMbaObjectTypeToChangeObjectType(MbaObjectKind mbaObjectKind)
        {
            if (mbaObjectKind == MbaObjectKind.PcbPart)
            {
                return DataChangeObjectType.PreparePcbPanelSnapshot;
            }
            else
            {
                return DataChangeObjectType.PrepareBodySnapshot;
            }
        }

        public List<DesignChangeItemsViewModel> DetectMbaDesignChanges(IMbaDesignData newDesign, IMbaDesignData oldDesign, ServerSettingsLazyCache serverSettingsCache, List<ProjectData> childPcbProjects = null)
        {
            // A missing old design shows a warning and returns null rather than an empty list, so
            // callers must handle null.
            if (oldDesign == null)
            {
                uiService.ShowWarning("No design with board present.", string.Empty);
                return null;
            }

            var changeItems = new List<DesignChangeItem>();

            PairChildren(
                newDesign,
                oldDesign,
                childPcbProjects,
                out var pairedObjects,
                out var addedObjects,
                out var removedObjects);

            // Each pair's Value is passed as the new object and its Key as the old one. Items from
            // pairs come first in the list, followed by added and then removed objects.
            foreach(var pair in pairedObjects)
            {
                changeItems.AddRange(CompareMbaObject(pair.Value, pair.Key));
            }

            foreach (var added in addedObjects)
            {
                var changeItem = new DesignChangeItem
                {
                    ChangeType = DataChangeType.Added,
                    ObjectType = ConvertMbaObjectTypeToChangeObjectType(added.ObjectKind),
                    ComponentId = added.UID,
                    MbaObject = added,
                    ObjectDesignator = added.Designator
                };
                changeItems.Add(changeItem);
            }

            foreach (var removed in removedObjects)
            {
                var changeItem = new DesignChangeItem
                {
                    ChangeType = DataChangeType.Removed,
                    ObjectType = ConvertMbaObjectTypeToChangeObjectType(removed.ObjectKind),
                    ComponentId = removed.UID,
                    MbaObject = removed,
                    ObjectDesignator = removed.Designator
                };
                changeItems.Add(changeItem);
            }

            return MakeViewModel(changeItems.ToArray(), serverSettingsCache, false);
        }

        private IEnumerable<DesignChangeItem> CompareMbaObject(IMbaObject newObject, IMbaObject oldObject)
        {
            bool coordinatesChanged = false;
            // Only a transform difference beyond the given tolerances yields a Moved item. A moved
            // pair then skips the kind-specific comparison, since the switch runs only in the else
            // branch.
            if (!MathUtilities.AreTransformationMatricesEqual(newObject.Transform, oldObject.Transform, 5000d, RotationMatrixEpsilon, out coordinatesChanged))
            {
                // The object type comes from the old object's kind, while the ID, designator and
                // MbaObject come from the new object.
                yield return new DesignChangeItem
                {
                    ChangeType = DataChangeType.Moved,
                    ObjectType = ConvertMbaObjectTypeToChangeObjectType(oldObject.ObjectKind),
                    ComponentId = newObject.UID,
                    MbaObject = newObject,
                    ObjectDesignator = newObject.Designator,
                    OldObject = oldObject
                };
                // The mates warning is logged only under the Melnotro host when the old object has
                // constraints. Because this is an iterator, it runs when the sequence is
                // enumerated, which AddRange does at once.
                if (hostingEnvironmentService.HostApp == HostingApplicationType.Melnotro && oldObject.HasConstraints)
                {
                    errorHandlingService.LogWarning(string.Format(LocalizedStrings.WarningThereAreMatesPlacementMayNotBeDoneProperly, oldObject.Name));
                }
            }
            else
            {
                // Dispatches on the new object's kind and casts both sides with as. Kinds other
                // than body and PCB parts produce no items.
                switch (newObject.ObjectKind)
                {
                    case MbaObjectKind.BodyPart:
                        foreach (var bodyChanges in CompareMbaBodyPart(newObject as IMbaPartBody, oldObject as IMbaPartBody))
                        {
                            yield return bodyChanges;
                        }

                        break;

                    case MbaObjectKind.PcbPart:
                        foreach (var pcbChanges in CompareMbaPcbPart(newObject as IMbaPartPcb, oldObject as IMbaPartPcb))
                        {
                            yield return pcbChanges;
                        }

                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Yields an empty sequence, so a body part whose transform matches adds no change items.
        /// </summary>
        private IEnumerable<DesignChangeItem> CompareMbaBodyPart(IMbaPartBody newBodyPart, IMbaPartBody oldBodyPart)
        {
            yield break;
        }

        /// <summary>
        /// Likewise yields nothing for PCB parts whose transforms match.
        /// </summary>
        private IEnumerable<DesignChangeItem> CompareMbaPcbPart(IMbaPartPcb newPcbPart, IMbaPartPcb oldPcbPart)
        {
            yield break;
        }
    }
}
