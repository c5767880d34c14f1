/*
 * Wraps a schematic data-model implementation record and exposes it through the compilation-side
 * implementation interface. Most getters read straight from the wrapped object, and most setters
 * write straight into it. Parameters are resolved against the owning part's project data,
 * schematic and hierarchy path, while datafile links are wrapped one for one. A schematic handle
 * is held apart from the data object so that a replica can keep it or drop it. The port map string
 * is built lazily from the map and the owner component's pin ids and then cached. CopyFrom
 * overwrites the wrapped object's state, map definers and datafile links from another
 * implementation.
 */
using Melnotro.Sch.Compilation.Adapters.DataModel;
using Melnotro.Sch.Compilation.Interfaces;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.Helpers;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Utils;
using Melnotro.Sch.SignalCreator.Model;
using RT_Workspace;
using Rt_Schematic;
using RT_SchDataModel;
using System;
using System.Collections.Generic;
using System.Linq;
using TObjectId = Rt_Schematic.TObjectId;

namespace Melnotro.Sch.Compilation.Adapters;

public class ComponentImplementationAdapter : ImplementationBaseAdapter
{
    /// <summary>
    /// The wrapped data object. Reads go through it and writes land in it, so any other holder of
    /// the same object sees the changes.
    /// </summary>
    private readonly ISchDataImplementation implementation;
    /// <summary>
    /// Starts as implementation.GetHandle() through the public constructor, is replaced by
    /// SetSchHandle, or is passed in by Replicate, which passes an empty string when clearSchEntity
    /// is set.
    /// </summary>
    private string schHandle;
    /// <summary>
    /// Stays null until DM_PortMap computes it or CopyFrom copies the source's map string.
    /// </summary>
    private string portMap;

    public ComponentImplementationAdapter(Layer3Id id, ISchDataImplementation implementation, PartAdapter part, Func<IDocument> ownerDocumentProvider)
        : this(id, implementation, implementation.GetHandle(), part, ownerDocumentProvider)
    {
    }

    /// <summary>
    /// Lets Replicate supply a handle other than the one the data object reports.
    /// </summary>
    private ComponentImplementationAdapter(Layer3Id id, ISchDataImplementation implementation, string schHandle, PartAdapter part, Func<IDocument> ownerDocumentProvider)
        : base(id, part, ownerDocumentProvider)
    {
        this.implementation = implementation;
        this.schHandle = schHandle;
    }

    /// <summary>
    /// Resolves the implementation's raw parameters in the context of the owning project, including
    /// its options, annotations and original-project provider.
    /// </summary>
    protected override List<ParameterAdapter> CollectParameters()
    {
        var partInfo = Part.PartInfo;
        var project = Part.OwnerDocument.Project;
        var projectData = project.ProjectData;
        // The schematic data is found through the part's info within the project's schematics
        // collection, as DM_CalculateParameterValue also does.
        var schematicData = partInfo.Part.GetSchematic(projectData.Schematics);

        var parameters = new List<ParameterAdapter>();

        CollectParametersFromSchDataContainer(
            parameters,
            TObjectId.eImplementationParameterObject,
            DataModelUtils.CollectParameters(implementation),
            projectData,
            schematicData,
            partInfo.HierarchyPath,
            project.ProjectOptions,
            project.Annotations,
            project.OrigProjectProvider);

        // Sorting with the shared comparison makes the order independent of how the data object
        // lists its parameters.
        parameters.Sort(Comparisons.ParameterAdapterComparison);

        return parameters;
    }

    /// <summary>
    /// Builds one ModelDataFileLinkAdapter per data link, in list order. An empty link list gives
    /// an empty result.
    /// </summary>
    protected override List<ModelDataFileLinkBaseAdapter> CollectDatafileLinks()
    {
        var modelDatafileLinkAdapters = new List<ModelDataFileLinkBaseAdapter>();
        var modelDatafileLinkList = implementation.GetDatafileLinkList();
        var modelDatafileLinkCount = modelDatafileLinkList.GetCount();

        for (var i = 0; i < modelDatafileLinkCount; i++)
        {
            var modelDatafileLink = modelDatafileLinkList.GetItem(i);
            modelDatafileLinkAdapters.Add(new ModelDataFileLinkAdapter(modelDatafileLink));
        }

        return modelDatafileLinkAdapters;
    }

    public void SetSchHandle(string schHandle)
    {
        this.schHandle = schHandle;
    }

    public override string DM_SchHandle()
    {
        return schHandle;
    }

    /// <summary>
    /// Uses the same project, schematic and hierarchy context as CollectParameters, together with
    /// this adapter's object id and its current parameter set.
    /// </summary>
    public override string DM_CalculateParameterValue(IParameter argParameter)
    {
        var partInfo = Part.PartInfo;
        var project = Part.OwnerDocument.Project;
        var projectData = project.ProjectData;

        return GetCalculatedParameterValue(
            argParameter,
            GetObjectId(),
            Parameters.Value,
            projectData,
            partInfo.Part.GetSchematic(projectData.Schematics),
            partInfo.HierarchyPath,
            project.ProjectOptions,
            project.Annotations,
            project.OrigProjectProvider);
    }

    public override ISchDataObject GetSourceObject()
    {
        return implementation;
    }

    public override string DM_Description()
    {
        return implementation.GetDescription();
    }

    public override string DM_ModelName()
    {
        return implementation.GetModelName();
    }

    public override string DM_ModelType()
    {
        return implementation.GetModelType();
    }

    public override bool DM_IntegratedModel()
    {
        return implementation.GetIntegratedModel();
    }

    public override bool DM_IsCurrent()
    {
        return implementation.GetIsCurrent();
    }

    public override string DM_PortMap()
    {
        // The check is IsNullOrEmpty, so an empty cached string is computed again on every call
        // rather than treated as cached.
        if (string.IsNullOrEmpty(portMap))
        {
            // If the map is not a SchDataImplementationMap, the cast and the null-conditional call
            // leave portMap null, and null is returned.
            var schDataImplementationMap = implementation.GetMap() as SchDataImplementationMap;
            // The owner component's pin ids are passed in pin order for the map to render against.
            portMap = schDataImplementationMap?.MapAsString(Part.GetOwnerComponent().Pins.Select(p => p.DM_Id()));
        }

        return portMap;
    }

    public override bool DM_UseComponentLibrary()
    {
        return implementation.GetUseComponentLibrary();
    }

    public override void DM_SetUseComponentLibrary(bool value)
    {
        implementation.SetUseComponentLibrary(value);
    }

    public override string GetModelItemGUID()
    {
        return implementation.GetModelItemGUID();
    }

    public override string GetModelVaultGUID()
    {
        return implementation.GetModelVaultGUID();
    }

    public override string GetModelRevisionGUID()
    {
        return implementation.GetModelRevisionGUID();
    }

    /// <summary>
    /// The replica gets a fresh id and a replicated data object, and uses this adapter's Part when
    /// part is null. Its document provider returns sourceDocument. portMap is not carried over, so
    /// the replica computes its own on first use.
    /// </summary>
    public override IComponentImplementation Replicate(IDocument sourceDocument, bool clearSchEntity, PartAdapter part)
    {
        var schHandle = clearSchEntity ? string.Empty : this.schHandle;

        return new ComponentImplementationAdapter(Layer3Id.Create(), implementation.Replicate() as ISchDataImplementation, schHandle, part ?? Part, () => sourceDocument);
    }

    public override void SetIsCurrent(bool value)
    {
        implementation.SetIsCurrent(value);
    }

    /// <summary>
    /// Scalar state is copied first. The map, the cached port map and the datafile links are then
    /// rebuilt from the source.
    /// </summary>
    public override void CopyFrom(ISch_Implementation implementation, bool clearSchEntity)
    {
        this.implementation.SetDescription(implementation.GetState_Description());
        this.implementation.SetUseComponentLibrary(implementation.GetState_UseComponentLibrary());
        this.implementation.SetModelName(implementation.GetState_ModelName());
        this.implementation.SetModelType(implementation.GetState_ModelType());
        this.implementation.SetIsCurrent(implementation.GetState_IsCurrent());
        this.implementation.SetModelVaultGUID(implementation.GetState_ModelVaultGUID());
        this.implementation.SetModelItemGUID(implementation.GetState_ModelItemGUID());
        this.implementation.SetModelRevisionGUID(implementation.GetState_ModelRevisionGUID());

        // Map definers can only be copied when the source is a SchImplementation, because they are
        // read from its DataObject. Otherwise the existing map is left as it was.
        if (implementation is SchImplementation impl)
        {
            // The map is cleared before it is refilled, so repeated copies do not pile up
            // duplicate definers.
            this.implementation.GetMap().Clear();

            var mapObjects = impl.DataObject.GetMap().GetObjectsSafe<ISchDataMapDefiner>();

            foreach (var dataMapObject in mapObjects)
            {
                // Each definer is replicated, so the two maps never share definer objects.
                this.implementation.GetMap().Add(dataMapObject.Replicate());
            }
        }

        // Setting the cache directly makes DM_PortMap return the source's string instead of
        // recomputing it, unless that string is empty.
        portMap = implementation.GetState_MapAsString();
        // Both the adapter's link list and the data object's link list are emptied, so after the
        // loop they hold the same links in the same order.
        ClearDatafileLinks();
        var modelDatafileLinkList = this.implementation.GetDatafileLinkList();
        modelDatafileLinkList.Clear();

        var modelDatafileLinkCount = implementation.GetState_DatafileLinkCount();

        for (int i = 0; i < modelDatafileLinkCount; i++)
        {
            var origModelDatafileLink = implementation.GetState_SchDatafileLink(i);
            // A new link is created inside the wrapped list and filled with the source's location,
            // entity name and file kind. The adapter then wraps this new data link, not the source
            // link.
            var modelDatafileLink = modelDatafileLinkList.AddNew();
            modelDatafileLink.SetState_Location(origModelDatafileLink.GetState_Location());
            modelDatafileLink.SetState_EntityName(origModelDatafileLink.GetState_EntityName());
            modelDatafileLink.SetState_FileKind(origModelDatafileLink.GetState_FileKind());

            AddModelDataFileLink(new ModelDataFileLinkAdapter(modelDatafileLink));
        }
    }
}
