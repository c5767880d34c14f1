/*
 * Turns one difference between the connection diagram and the layout into a single synchronization
 * action object. For add or update, the wiring object's concrete type picks a per-type helper.
 * Each helper returns one of three outcomes. It returns a create action when there is no layout
 * counterpart, an update action when the caller's compareObjects delegate returns false, and a
 * third action carrying both data objects and the destination document when it returns true. For
 * removal, the switch runs on the layout object alone. The id synchronizer and destination
 * document are passed through unchanged, and null comes back for any combination the switches do
 * not match.
 */
using Melnotro.Har.Base.Design;
using Melnotro.Har.LayoutDrawing.Design;
using Melnotro.Har.LayoutDrawing.Design.Interfaces;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Har.WiringDiagram.Design.Interfaces;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using SCHInterfaces;
using System;

namespace Melnotro.Har.Core.Synchronization.Actions
{
    /// <summary>
    /// Creates synchronization actions based on a difference between the connection diagram and the layout.
    /// </summary>
    internal static class ActionsFactory
    {
        /// <summary>
        /// Creates actions instance responsible for adding or updating an object in the layout.
        /// </summary>
        public static HarnessSynchronizationActionBase CreateAddOrUpdateSynchronizationAction(PlaceableObject wiringObject, IHasWiringDiagramOrigin? layoutObject, ISchHarnessDocument layoutDestinationDocument, IIdSynchronizer idSynchronizer, Func<PlaceableObject, IHasWiringDiagramOrigin, bool> compareObjects)
        {
            // Each arm matches one concrete wiring type and forwards every argument unchanged. Any
            // other PlaceableObject falls to the discard arm and yields null, so callers must
            // handle a null action.
            return wiringObject switch
            {
                HarnessComponent wiringComponent => CreateHarnessComponentAction(wiringComponent, layoutObject, layoutDestinationDocument, idSynchronizer, compareObjects),
                HarnessSplice wiringSplice => CreateHarnessSpliceAction(wiringSplice, layoutObject, layoutDestinationDocument, idSynchronizer, compareObjects),
                HarnessWire wiringWire => CreateHarnessWireAction(wiringWire, layoutObject, layoutDestinationDocument, idSynchronizer, compareObjects),
                HarnessNoConnect wiringNoConnect => CreateHarnessNoConnectAction(wiringNoConnect, layoutObject, layoutDestinationDocument, idSynchronizer, compareObjects),
                HarnessShield wiringShield => CreateHarnessShieldAction(wiringShield, layoutObject, layoutDestinationDocument, idSynchronizer, compareObjects),
                HarnessTwist wiringTwist => CreateHarnessTwistAction(wiringTwist, layoutObject, layoutDestinationDocument, idSynchronizer, compareObjects),
                HarnessCable wiringCable => CreateHarnessCableAction(wiringCable, layoutObject, layoutDestinationDocument, idSynchronizer, compareObjects),
                _ => null,
            };
        }

        /// <summary>
        /// Creates actions instance responsible for removing an object in the layout.
        /// </summary>
        public static HarnessSynchronizationActionBase? CreateRemoveSynchronizationAction(IHasWiringDiagramOrigin layoutObject, IIdSynchronizer idSynchronizer)
        {
            // Cases are tested top to bottom and the first match wins. An object whose DataObject
            // is a container therefore gets the generic remove action even if it is also a
            // HarnessComponentBase, and reordering the cases changes which action is produced.
            switch (layoutObject)
            {
                case IHasSchDataBase<Melnotro.Sch.Interfaces.Objects.ISchDataContainer> hasContainerAsDataObject:
                    return new HarnessSynchronizationRemoveAction(idSynchronizer, hasContainerAsDataObject.DataObject);
                // This case is reached only by HarnessComponentBase objects that did not match the
                // container case above, and it builds the component-specific remove action.
                case HarnessComponentBase obj:
                    return new HarnessSynchronizationRemoveHarnessComponent(idSynchronizer, obj.DataObject);
                // The graphical-object case is tried last, for layout objects that matched neither
                // earlier case.
                case IHasSchDataBase<Melnotro.Sch.Interfaces.Objects.ISchDataGraphicalObject> hasGraphicalObjectAsDataObject:
                    return new HarnessSynchronizationRemoveAction(idSynchronizer, hasGraphicalObjectAsDataObject.DataObject);
                // Layout objects of any other kind produce no removal action.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Picks the component action from two inputs: whether a layout object exists and what
        /// compareObjects says. For example, null gives create, a HarnessLayoutComponent with
        /// compareObjects false gives update, and one with compareObjects true gives the action
        /// that receives both data objects plus the document.
        /// </summary>
        public static HarnessSynchronizationActionBase CreateHarnessComponentAction(HarnessComponent wiringComponent, IHasWiringDiagramOrigin? layoutObject, ISchHarnessDocument layoutDestinationDocument, IIdSynchronizer idSynchronizer, Func<PlaceableObject, IHasWiringDiagramOrigin, bool> compareObjects)
        {
            // With no layout counterpart, the wiring component's data object is created in the
            // destination document.
            if (layoutObject == null)
            {
                return new HarnessSynchronizationCreateHarnessComponent(idSynchronizer, wiringComponent.DataObject, layoutDestinationDocument);
            }

            // A layout object of any other type than HarnessLayoutComponent skips this block and
            // ends in null.
            if (layoutObject is HarnessLayoutComponent layoutComponent)
            {
                // A false result from the caller-supplied comparison means the pair differs. Only
                // then is the update action built from the two data objects.
                if (!compareObjects(wiringComponent, layoutComponent))
                {
                    return new HarnessSynchronizationUpdateHarnessComponent(idSynchronizer, wiringComponent.DataObject, layoutComponent.DataObject);
                }
                else
                {
                    // Equal objects still yield an action, which, unlike update, also receives the
                    // destination document.
                    return new HarnessSynchronizationHarnessComponent(idSynchronizer, wiringComponent.DataObject, layoutComponent.DataObject, layoutDestinationDocument);
                }
            }

            // Reached only when a layout object exists but is not a component, so no action is
            // produced.
            return null;
        }

        /// <summary>
        /// Same three-way choice as for components, with the layout counterpart required to be
        /// HarnessSpliceData. Otherwise the result is null.
        /// </summary>
        private static HarnessSynchronizationActionBase CreateHarnessSpliceAction(HarnessSplice wiringSplice, IHasWiringDiagramOrigin? layoutObject, ISchHarnessDocument layoutDestinationDocument, IIdSynchronizer idSynchronizer, Func<PlaceableObject, IHasWiringDiagramOrigin, bool> compareObjects)
        {
            if (layoutObject == null)
            {
                return new HarnessSynchronizationCreateHarnessSpliceData(idSynchronizer, wiringSplice.DataObject, layoutDestinationDocument);
            }

            if (layoutObject is HarnessSpliceData layoutSplice)
            {
                // A false comparison sends the splice to the update action, and a true one sends
                // it to the action that also takes the document.
                if (!compareObjects(wiringSplice, layoutSplice))
                {
                    return new HarnessSynchronizationUpdateHarnessSpliceData(idSynchronizer, wiringSplice.DataObject, layoutSplice.DataObject);
                }
                else
                {
                    return new HarnessSynchronizationHarnessSpliceData(idSynchronizer, wiringSplice.DataObject, layoutSplice.DataObject, layoutDestinationDocument);
                }
            }

            return null;
        }

        /// <summary>
        /// Wires follow the same create, update or paired-action choice, and the layout object must
        /// be HarnessWireData to match.
        /// </summary>
        private static HarnessSynchronizationActionBase CreateHarnessWireAction(HarnessWire wiringWire, IHasWiringDiagramOrigin? layoutObject, ISchHarnessDocument layoutDestinationDocument, IIdSynchronizer idSynchronizer, Func<PlaceableObject, IHasWiringDiagramOrigin, bool> compareObjects)
        {
            if (layoutObject == null)
            {
                return new HarnessSynchronizationCreateHarnessWireData(idSynchronizer, wiringWire.DataObject, layoutDestinationDocument);
            }

            if (layoutObject is HarnessWireData layoutWire)
            {
                // The comparison result alone decides between update and the paired wire action.
                if (!compareObjects(wiringWire, layoutWire))
                {
                    return new HarnessSynchronizationUpdateHarnessWireData(idSynchronizer, wiringWire.DataObject, layoutWire.DataObject);
                }
                else
                {
                    return new HarnessSynchronizationHarnessWireData(idSynchronizer, wiringWire.DataObject, layoutWire.DataObject, layoutDestinationDocument);
                }
            }

            return null;
        }

        /// <summary>
        /// No-connect markers use the same rule, and the layout counterpart must be
        /// HarnessNoConnectData.
        /// </summary>
        private static HarnessSynchronizationActionBase CreateHarnessNoConnectAction(HarnessNoConnect wiringNoConnect, IHasWiringDiagramOrigin? layoutObject, ISchHarnessDocument layoutDestinationDocument, IIdSynchronizer idSynchronizer, Func<PlaceableObject, IHasWiringDiagramOrigin, bool> compareObjects)
        {
            if (layoutObject == null)
            {
                return new HarnessSynchronizationCreateHarnessNoConnectData(idSynchronizer, wiringNoConnect.DataObject, layoutDestinationDocument);
            }

            if (layoutObject is HarnessNoConnectData layoutNoConnect)
            {
                if (!compareObjects(wiringNoConnect, layoutNoConnect))
                {
                    return new HarnessSynchronizationUpdateHarnessNoConnectData(idSynchronizer, wiringNoConnect.DataObject, layoutNoConnect.DataObject);
                }
                else
                {
                    return new HarnessSynchronizationHarnessNoConnectData(idSynchronizer, wiringNoConnect.DataObject, layoutNoConnect.DataObject, layoutDestinationDocument);
                }
            }

            // A layout object of a mismatched type yields no action here, as in the other helpers.
            return null;
        }

        /// <summary>
        /// Shields use the same rule, and the layout counterpart must be HarnessShieldData.
        /// </summary>
        private static HarnessSynchronizationActionBase CreateHarnessShieldAction(HarnessShield wiringShield, IHasWiringDiagramOrigin? layoutObject, ISchHarnessDocument layoutDestinationDocument, IIdSynchronizer idSynchronizer, Func<PlaceableObject, IHasWiringDiagramOrigin, bool> compareObjects)
        {
            if (layoutObject == null)
            {
                return new HarnessSynchronizationCreateHarnessShieldData(idSynchronizer, wiringShield.DataObject, layoutDestinationDocument);
            }

            if (layoutObject is HarnessShieldData layoutShield)
            {
                if (!compareObjects(wiringShield, layoutShield))
                {
                    return new HarnessSynchronizationUpdateHarnessShieldData(idSynchronizer, wiringShield.DataObject, layoutShield.DataObject);
                }
                else
                {
                    return new HarnessSynchronizationHarnessShieldData(idSynchronizer, wiringShield.DataObject, layoutShield.DataObject, layoutDestinationDocument);
                }
            }

            return null;
        }

        /// <summary>
        /// Twists use the same rule, and the layout counterpart must be HarnessTwistData.
        /// </summary>
        private static HarnessSynchronizationActionBase CreateHarnessTwistAction(HarnessTwist wiringTwist, IHasWiringDiagramOrigin? layoutObject, ISchHarnessDocument layoutDestinationDocument, IIdSynchronizer idSynchronizer, Func<PlaceableObject, IHasWiringDiagramOrigin, bool> compareObjects)
        {
            if (layoutObject == null)
            {
                return new HarnessSynchronizationCreateHarnessTwistData(idSynchronizer, wiringTwist.DataObject, layoutDestinationDocument);
            }

            if (layoutObject is HarnessTwistData layoutTwist)
            {
                if (!compareObjects(wiringTwist, layoutTwist))
                {
                    return new HarnessSynchronizationUpdateHarnessTwistData(idSynchronizer, wiringTwist.DataObject, layoutTwist.DataObject);
                }
                else
                {
                    return new HarnessSynchronizationHarnessTwistData(idSynchronizer, wiringTwist.DataObject, layoutTwist.DataObject, layoutDestinationDocument);
                }
            }

            return null;
        }

        /// <summary>
        /// Cables use the same rule, and the layout counterpart must be HarnessCableData.
        /// </summary>
        private static HarnessSynchronizationActionBase CreateHarnessCableAction(HarnessCable wiringCable, IHasWiringDiagramOrigin? layoutObject, ISchHarnessDocument layoutDestinationDocument, IIdSynchronizer idSynchronizer, Func<PlaceableObject, IHasWiringDiagramOrigin, bool> compareObjects)
        {
            if (layoutObject == null)
            {
                return new HarnessSynchronizationCreateHarnessCableData(idSynchronizer, wiringCable.DataObject, layoutDestinationDocument);
            }

            if (layoutObject is HarnessCableData layoutCable)
            {
                if (!compareObjects(wiringCable, layoutCable))
                {
                    return new HarnessSynchronizationUpdateHarnessCableData(idSynchronizer, wiringCable.DataObject, layoutCable.DataObject);
                }
                else
                {
                    return new HarnessSynchronizationHarnessCableData(idSynchronizer, wiringCable.DataObject, layoutCable.DataObject, layoutDestinationDocument);
                }
            }

            // Every helper ends this way when the layout object's type does not match the wiring
            // object's kind.
            return null;
        }
    }
}
