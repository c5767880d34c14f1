/*
 * Builds a lookup from schematic objects to lists of (room name, value) pairs. Each public Add
 * method walks the given documents, skips null entries and reads each document's physical room
 * name. It then passes each qualifying item's owner and value to AddNameInstance, which appends to
 * one shared dictionary. The designator, net label and port passes run only when their preference
 * switch is on, while the parameter pass needs a workspace and a current project variant.
 * GetNameInstance reads the lists back, and since nothing here clears the dictionary, repeated Add
 * calls keep appending.
 */
using System.Collections.Generic;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using RT_Workspace;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.FindReplace;

public class DocumentNameInstance
{
    /// <summary>
    /// Each list keeps insertion order and is not deduplicated, so calling the same Add method
    /// twice stores every pair twice.
    /// </summary>
    private readonly Dictionary<IBasicContainer, List<(string instance, string value)>> instances;

    public DocumentNameInstance() => instances = new Dictionary<IBasicContainer, List<(string instance, string value)>>();

    public void AddComponentDesignators(List<IDocument?> documents)
    {
        // Annotate Schematic Designators - Include physical designators in category filters
        if (!Preferences.Preferences.Instance.Get_ExpandComponentDesignators())
        {
            return;
        }

        foreach (var document in documents)
        {
            if (document == null)
            {
                continue;
            }

            // All 'parts' includes any sub-parts
            var roomName = document.DM_PhysicalRoomName();
            foreach (var part in document.DM_PartCount().GetObjects(document.DM_Parts))
            {
                // A part is recorded only when it is an IDDMObject whose source object's owner is
                // an IBasicContainer. The value stored is the part's physical designator.
                if (part is not IDDMObject ddmObject
                    || ddmObject.GetSourceObject().GetOwner() is not IBasicContainer owner)
                {
                    continue;
                }

                AddNameInstance(owner, roomName, part.DM_PhysicalDesignator());
            }
        }
    }

    public void AddNetLabels(List<IDocument?> documents)
    {
        // Annotate Schematic Net Labels
        if (!Preferences.Preferences.Instance.Get_ExpandNetLabelsText())
        {
            return;
        }

        foreach (var document in documents)
        {
            if (document == null)
            {
                continue;
            }

            var roomName = document.DM_PhysicalRoomName();
            foreach (var net in document.DM_NetCount().GetObjects(document.DM_Nets))
            {
                foreach (var netLabel in net.DM_NetLabelCount().GetObjects(net.DM_NetLabels))
                {
                    AddNetLabelNameInstances(netLabel, roomName);
                }
            }
        }
    }

    private void AddNetLabelNameInstances(INetItem netLabel, string instance)
    {
        // A missing physical owner net is treated like a bus element via the true fallback, so
        // such labels are skipped along with bus-element and inferred labels. Only labels whose
        // owner net was found go on to be recorded with that net's full name.
        if ((netLabel.DM_OwnerNetPhysical()?.DM_IsBusElement() ?? true) ||
            netLabel.DM_IsBusElement() ||
            netLabel.DM_IsInferredObject())
        {
            return;
        }

        if (netLabel is IDDMObject { } ddmObject &&
            ddmObject.GetSourceObject().GetOwner() is IBasicContainer { } owner)
        {
            AddNameInstance(owner, instance, netLabel.DM_OwnerNetPhysical().DM_FullNetName());
        }
    }

    public void AddPorts(List<IDocument?> documents)
    {
        // Annotate Schematic Ports
        if (!Preferences.Preferences.Instance.Get_ExpandPortsName())
        {
            return;
        }

        foreach (var document in documents)
        {
            if (document == null)
            {
                continue;
            }

            var roomName = document.DM_PhysicalRoomName();
            foreach (var net in document.DM_NetCount().GetObjects(document.DM_Nets))
            {
                foreach (var port in net.DM_PortCount().GetObjects(net.DM_Ports))
                {
                    AddPortNameInstances(port, roomName);
                }
            }

            // Ports on harness nets go through the same filter and are tagged with the same room
            // name as ordinary net ports.
            foreach (var harnessNet in document.DM_HarnessNetCount().GetObjects(document.DM_HarnessNets))
            {
                foreach (var harnessPort in harnessNet.DM_PortCount().GetObjects(harnessNet.DM_Ports))
                {
                    AddPortNameInstances(harnessPort, roomName);
                }
            }
        }
    }

    private void AddPortNameInstances(INetItem port, string instance)
    {
        // Ports inferred from a harness are skipped; others are recorded with their id as the
        // value.
        if (port.DM_IsInferredFromHarness())
        {
            return;
        }

        if (port is IDDMObject { } ddmObject &&
            ddmObject.GetSourceObject().GetOwner() is IBasicContainer { } owner)
        {
            AddNameInstance(owner, instance, port.DM_Id());
        }
    }

    public void AddParameters(List<IDocument?> documents)
    {
        // Annotate Schematic Components Parameters
        var workspace = IoCProvider.ResolveOptional<IWorkspace>();
        if (workspace == null)
        {
            return;
        }

        // The wrapper is disposed when the method ends. If the focused project or its current
        // variant is null, no parameters are recorded for any document.
        using var project = new ComWrapperExt<IProject>(workspace.DM_FocusedProject(), workspace);
        var variant = project.Value?.DM_CurrentProjectVariant();
        if (variant == null)
        {
            return;
        }

        foreach (var document in documents)
        {
            if (document == null)
            {
                continue;
            }

            var roomName = document.DM_PhysicalRoomName();
            foreach (var component in document.DM_ComponentCount().GetObjects(document.DM_Components))
            {
                // Components without a variation in the current variant contribute nothing.
                var componentVariation = variant.DM_FindComponentVariationByUniqueId(component.DM_UniqueId());
                if (componentVariation == null)
                {
                    continue;
                }

                foreach (var subPart in component.DM_SubPartCount().GetObjects(component.DM_SubParts))
                {
                    // A sub-part counts only if its source object's owner is an ISchComponent. For
                    // each varied parameter name, the parameter of that name on this component
                    // receives the varied value, keyed by the parameter itself rather than the
                    // component. Names the component lacks are skipped.
                    if (subPart is not IDDMObject ddmObject ||
                        ddmObject.GetSourceObject().GetOwner() is not ISchComponent component1)
                    {
                        continue;
                    }

                    foreach (var parameterVariation in componentVariation.DM_VariationCount()
                                 .GetObjects(componentVariation.DM_Variations))
                    {
                        var parameter = component1.GetState_ParameterByName(parameterVariation.DM_ParameterName());
                        if (parameter != null)
                        {
                            AddNameInstance(parameter, roomName, parameterVariation.DM_VariedValue());
                        }
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// For an unknown item this returns false, and the out list is null, as Dictionary.TryGetValue
    /// yields default on a miss.
    /// </summary>
    public bool GetNameInstance(IBasicContainer item, out List<(string instance, string value)> nameInstance) => instances.TryGetValue(item, out nameInstance);

    private void AddNameInstance(IBasicContainer container, string instance, string value)
    {
        // A null owner is ignored rather than used as a dictionary key.
        if (container == null)
        {
            return;
        }

        // The list is created on first use for a container; later calls append to that same list.
        if (!instances.TryGetValue(container, out var containerInstances))
        {
            containerInstances = new List<(string instance, string value)>();
            instances.Add(container, containerInstances);
        }

        containerInstances.Add((instance, value));
    }

}
