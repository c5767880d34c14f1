/*
 * Turns a design object flagged by a violation into a ViolationObjectAdapter. The adapter carries
 * the owning document's file path, a workspace object kind, the object's data handle, a readable
 * description and a cross-probe string. CreateAdapter switches on the object's runtime type. Most
 * cases go straight to CreateAdapterGeneric. Wires and components first pass through overloads
 * that append extra flags to the cross-probe string. Objects missing between the wiring diagram
 * and the layout drawing get a handle-less adapter with an explanatory message. Any type not
 * matched is logged and still gets a fallback adapter, so the method returns a non-null value for
 * every input it can cast.
 */
using System;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Core.DesignExtensions;
using Melnotro.Har.LayoutDrawing.Design;
using Melnotro.Har.WiringDiagram.Design;
using Rt_Schematic;
using Melnotro.Sch.Interfaces.Design;
using RT_Workspace;
using RT_SchDataModel;

namespace Melnotro.Har.Core.UDM.Adapters.Factories
{
    public class ViolationObjectAdaptersFactory
    {
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        public ViolationObjectAdapter? CreateAdapter(ICoreObject violationObject)
        {
            ViolationObjectAdapter? createdAdapter = null;
            // C# pattern cases are tried top to bottom and the first match wins, so a more derived
            // type must be listed before its base type to get its own case.
            switch (violationObject)
            {
                // Wiring diagram
                case HarnessLogicalSignal logicalSignal:
                    // The cross-probe string joins the name and key=value flags with '|'; for a
                    // signal named S1 it becomes "S1|IsLogicalSignal=True".
                    createdAdapter = CreateAdapterGeneric(logicalSignal,
                        TWorkspaceObjectId.eIdSignal,
                        $"{Rt_Schematic.Consts.cStringForObjectId[TObjectId.eHarnessLogicalSignal]} {logicalSignal.Name}",
                        $"{logicalSignal.Name}|IsLogicalSignal={bool.TrueString}");
                    break;
                case HarnessWire wire:
                    // Goes through the wire overload, which adds the compound-wire flag when
                    // needed; the last argument is passed as the image index.
                    createdAdapter = CreateAdapter(wire,
                        TWorkspaceObjectId.eIdSignal,
                        $"{Rt_Schematic.Consts.cStringForObjectId[TObjectId.eHarnessWire]} {wire.Name}",
                        $"{wire.Name}|IsLogicalSignal={bool.FalseString}", 399);
                    break;
                case HarnessWireNetwork wireNetwork:
                    // The adapter points at the network's entry-point wire, so its handle and
                    // document come from that wire. IncludePins is written into the cross-probe
                    // string as a flag.
                    createdAdapter = CreateAdapter(wireNetwork.NetworkEntryPoint,
                        TWorkspaceObjectId.eIdSignal,
                        $"Harness Wire Network",
                        $"{wireNetwork.NetworkEntryPoint.Name}|IsLogicalSignal={bool.FalseString}|IsWireNetwork={bool.TrueString}" +
                        $"|IncludePins={wireNetwork.IncludePins}", 399);
                    break;
                case HarnessCable cable:
                    createdAdapter = CreateAdapterGeneric(cable,
                        TWorkspaceObjectId.eIdCable,
                        $"{Rt_Schematic.Consts.cStringForObjectId[TObjectId.eHarnessCable]} {cable.Designator}",
                        cable.Designator);
                    break;
                case HarnessTwist twist:
                    createdAdapter = CreateAdapterGeneric(twist,
                        TWorkspaceObjectId.eIdTwist,
                        $"{Rt_Schematic.Consts.cStringForObjectId[TObjectId.eHarnessTwist]} {twist.Designator}",
                        twist.Designator);
                    break;
                // Listed before the plain HarnessShield case; the text adds "with connection" and
                // an image index is passed.
                case HarnessShieldWithConnection shieldWithConnection:
                    createdAdapter = CreateAdapterGeneric(shieldWithConnection,
                        TWorkspaceObjectId.eIdShield,
                        $"{Rt_Schematic.Consts.cStringForObjectId[TObjectId.eHarnessShield]} with connection {shieldWithConnection.Designator}",
                        shieldWithConnection.Designator, 390);
                    break;
                case HarnessShield shield:
                    createdAdapter = CreateAdapterGeneric(shield,
                        TWorkspaceObjectId.eIdShield,
                        $"{Rt_Schematic.Consts.cStringForObjectId[TObjectId.eHarnessShield]} {shield.Designator}",
                        shield.Designator);
                    break;
                // The description uses a fixed "Harness Tap" prefix, not the lookup table used by
                // the other cases.
                case HarnessInlineSplice inlineSplice:
                    createdAdapter = CreateAdapterGeneric(inlineSplice,
                        TWorkspaceObjectId.eIdInlineSplice,
                        $"Harness Tap {inlineSplice.Designator}", inlineSplice.Designator);
                    break;
                case HarnessSplice splice:
                    createdAdapter = CreateAdapterGeneric(splice,
                        TWorkspaceObjectId.eIdSplice,
                        $"{Rt_Schematic.Consts.cStringForObjectId[TObjectId.eHarnessSplice]} {splice.Designator}",
                        splice.Designator);
                    break;
                // Goes through the component overload, which adds the multipart flag for multipart
                // components.
                case HarnessComponent component:
                    createdAdapter = CreateAdapter(component,
                        TWorkspaceObjectId.eIdFullComponent,
                        $"{Rt_Schematic.Consts.cStringForObjectId[TObjectId.eHarnessComponent]} {component.Designator}",
                        component.Designator);
                    break;
                case HarnessPin pin:
                    createdAdapter = CreateAdapterGeneric(pin,
                        TWorkspaceObjectId.eIdPin,
                        $"{Rt_Schematic.Consts.cStringForObjectId[TObjectId.eHarnessPin]} {pin.Designator}",
                        pin.Designator);
                    break;
                // Harness layout drawing
                case HarnessBundle bundle:
                    // Bundles are reported with the signal object kind and their own image index.
                    createdAdapter = CreateAdapterGeneric(bundle,
                        TWorkspaceObjectId.eIdSignal,
                        $"{Rt_Schematic.Consts.cStringForObjectId[TObjectId.eHarnessBundle]} {bundle.Name}",
                        bundle.Name, 392);
                    break;
                case HarnessConnectionPoint connectionPoint:
                    createdAdapter = CreateAdapterGeneric(connectionPoint,
                        TWorkspaceObjectId.eIdConnectionPoint,
                        $"{Rt_Schematic.Consts.cStringForObjectId[TObjectId.eHarnessLayoutConnectionPoint]} {connectionPoint.Designator}",
                        connectionPoint.Designator);
                    break;
                case HarnessLayoutCovering layoutCovering:
                    createdAdapter = CreateAdapterGeneric(layoutCovering,
                        TWorkspaceObjectId.eObjectKind_SchHarnessLayoutCovering,
                        $"{Rt_Schematic.Consts.cStringForObjectId[TObjectId.eHarnessCovering]} {layoutCovering.Designator}",
                        layoutCovering.Designator);
                    break;
                case HarnessLayoutLabel layoutLabel:
                    createdAdapter = CreateAdapterGeneric(layoutLabel,
                        TWorkspaceObjectId.eIdLayoutLabel,
                        $"{Rt_Schematic.Consts.cStringForObjectId[TObjectId.eHarnessLayoutLabel]} {layoutLabel.Designator}",
                        layoutLabel.Designator);
                    break;
                case HarnessLayoutComponent layoutComponent:
                    createdAdapter = CreateAdapterGeneric(layoutComponent,
                        TWorkspaceObjectId.eIdFullComponent,
                        $"{Rt_Schematic.Consts.cStringForObjectId[TObjectId.eHarnessComponent]} {layoutComponent.Designator}",
                        layoutComponent.Designator);
                    break;
                case HarnessNoConnect noConnect:
                    createdAdapter = CreateAdapterGeneric(noConnect,
                        TWorkspaceObjectId.eIdNoConnect,
                        $"{Rt_Schematic.Consts.cStringForObjectId[TObjectId.eHarnessNoConnect]} {noConnect.Designator}",
                        noConnect.Designator);
                    break;
                // Chooses the wire or cable label for the "MISSING" message from IsCable.
                case HarnessMissingLineObject missingLineObject:
                    if (!missingLineObject.IsCable)
                    {
                        createdAdapter = CreateAdapter(missingLineObject, TObjectId.eHarnessWire);
                    }
                    else
                    {
                        if (missingLineObject.IsCable)
                        {
                            createdAdapter = CreateAdapter(missingLineObject, TObjectId.eHarnessCable);
                        }
                    }
                    break;
                default:
                    // An unhandled type is logged as fatal but not thrown; the fallback adapter
                    // below is used instead.
                    Logger.Fatal($"Unable to create ViolationObjectAdapter for {violationObject.GetType()}");
                    break;
            }
            // Covers the default case and the case where no adapter was assigned. The cast to
            // CoreObject throws InvalidCastException for an input of any other kind. The fallback
            // uses the fake-device kind and carries only the document path.
            return createdAdapter ?? new ViolationObjectAdapter(Guid.NewGuid(), ((CoreObject)violationObject).GetOwnerDocumentFilePath(), TWorkspaceObjectId.eFakeDevice);
        }

        /// <summary>
        /// Adds "|IsMultipartComponent=True" for multipart components, then builds the adapter like
        /// any other object.
        /// </summary>
        private static ViolationObjectAdapter CreateAdapter(HarnessComponent harnessComponent,
            TWorkspaceObjectId objectKind, string longDescriptorString, string primaryCrossProbeString)
        {
            if (harnessComponent is HarnessMultipartComponent)
            {
                primaryCrossProbeString += "|IsMultipartComponent=True";
            }
            return CreateAdapterGeneric(harnessComponent, objectKind, longDescriptorString, primaryCrossProbeString);
        }

        /// <summary>
        /// For a compound wire W1 the cross-probe string becomes
        /// "W1|IsLogicalSignal=False|IsCompoundWire=True"; plain wires keep it unchanged.
        /// </summary>
        private static ViolationObjectAdapter CreateAdapter(HarnessWire wire, TWorkspaceObjectId objectKind,
            string longDescriptorString, string primaryCrossProbeString, int? imageIndex)
        {
            if (wire is HarnessCompoundWire)
            {
                primaryCrossProbeString += "|IsCompoundWire=True";
            }
            return CreateAdapterGeneric(wire, objectKind, longDescriptorString, primaryCrossProbeString, imageIndex);
        }
        
        /// <summary>
        /// Shared builder: it takes the owner document path and the data object's handle from the
        /// element, both required by the CoreCanvasObject constraint. It gives the adapter a new
        /// Guid and passes the descriptor, cross-probe string and optional image index through.
        /// </summary>
        private static ViolationObjectAdapter CreateAdapterGeneric<T>(T element,
            TWorkspaceObjectId objectKind, string longDescriptorString,
            string? primaryCrossProbeString = null, int? imageIndex = null) where T : CoreCanvasObject
        {           
            var ownerDocumentFileName = element.GetOwnerDocumentFilePath();
            var objectHandle = element.DataObject.GetHandle();
            var adapter = new ViolationObjectAdapter(Guid.NewGuid(), ownerDocumentFileName, objectKind, objectHandle,
                longDescriptorString, primaryCrossProbeString, null, imageIndex);
            return adapter;
        }
        
        /// <summary>
        /// Built without a handle and with the fake-device kind. The description tells the user to
        /// save and synchronize the wiring diagram and the layout drawing before revalidating.
        /// </summary>
        private static ViolationObjectAdapter CreateAdapter(HarnessMissingLineObject missingLine, TObjectId missingObjectType)
        {
            string longDescriptorString = Rt_Schematic.Consts.cStringForObjectId[missingObjectType] + " "+ missingLine.Designator + " - MISSING. Please save the work in "
                          + "progress and synchronize changes between the Wiring Diagram and the Layout Drawing before revalidating the Project.";
            var createdAdapter = new ViolationObjectAdapter(Guid.NewGuid(), missingLine.GetOwnerDocumentFilePath(), TWorkspaceObjectId.eFakeDevice, null,
                longDescriptorString);

            return createdAdapter;
        }
    }
}
