/*
 * Holds implementation state in plain properties rather than in a wrapped data record. CopyFrom
 * fills the properties from an ISch_Implementation, the DM_ getters read them back, and Replicate
 * copies them into a new adapter. Datafile links are registered by wrapping the source's own link
 * objects.
 */
using Melnotro.Sch.Compilation.Interfaces;
using Melnotro.Sch.SignalCreator.Model;
using RT_Workspace;
using System;

namespace Melnotro.Sch.Compilation.Adapters;

public class ComponentStaticImplementationAdapter : ImplementationBaseAdapter
{
    public string Description { get; set; }
    public string ModelName { get; set; }
    public string ModelType { get; set; }
    public bool IsCurrent { get; set; }
    public bool UseComponentLibrary { get; set; }
    public string PortMap { get; set; }
    public string ModelRevisionGuid { get; set; }
    public string ModelItemGuid { get; set; }
    public string ModelVaultGuid { get; set; }

    public ComponentStaticImplementationAdapter(Layer3Id id, PartAdapter part, Func<IDocument> ownerDocumentProvider)
        : base(id, part, ownerDocumentProvider)
    {
    }

    /// <summary>
    /// Only the nine properties go to the replica. It gets a fresh id and the given part as passed,
    /// and its document provider is this adapter's DM_OwnerDocument rather than sourceDocument.
    /// </summary>
    public override IComponentImplementation Replicate(IDocument sourceDocument, bool clearSchEntity, PartAdapter part)
    {
        return new ComponentStaticImplementationAdapter(Layer3Id.Create(), part, DM_OwnerDocument)
        {
            Description = Description,
            UseComponentLibrary = UseComponentLibrary,
            ModelName = ModelName,
            ModelType = ModelType,
            IsCurrent = IsCurrent,
            PortMap = PortMap,
            ModelRevisionGuid = ModelRevisionGuid,
            ModelItemGuid = ModelItemGuid,
            ModelVaultGuid = ModelVaultGuid
        };
    }

    public override string GetModelItemGUID()
    {
        return ModelItemGuid;
    }

    public override string GetModelVaultGUID()
    {
        return ModelVaultGuid;
    }

    public override string GetModelRevisionGUID()
    {
        return ModelRevisionGuid;
    }

    public override void SetIsCurrent(bool value)
    {
        IsCurrent = value;
    }

    /// <summary>
    /// Every property is overwritten from the source. The link collection is cleared and then
    /// refilled, so calling this twice does not duplicate links.
    /// </summary>
    public override void CopyFrom(Rt_Schematic.ISch_Implementation implementation, bool clearSchEntity)
    {
        Description = implementation.GetState_Description();
        UseComponentLibrary = implementation.GetState_UseComponentLibrary();
        ModelName = implementation.GetState_ModelName();
        ModelType = implementation.GetState_ModelType();
        IsCurrent = implementation.GetState_IsCurrent();

        ModelVaultGuid = implementation.GetState_ModelVaultGUID();
        ModelItemGuid = implementation.GetState_ModelItemGUID();
        ModelRevisionGuid = implementation.GetState_ModelRevisionGUID();

        PortMap = implementation.GetState_MapAsString();
        ClearDatafileLinks();

        var modelDatafileLinkCount = implementation.GetState_DatafileLinkCount();

        for (int i = 0; i < modelDatafileLinkCount; i++)
        {
            var origModelDatafileLink = implementation.GetState_SchDatafileLink(i);
            // Unlike the data-backed adapter, this wraps the source's link object itself, so later
            // changes to that object show through.
            AddModelDataFileLink(new ModelDataFileLinkAdapter(origModelDatafileLink));
        }
    }

    public override string DM_Description()
    {
        return Description;
    }

    public override string DM_ModelName()
    {
        return ModelName;
    }

    public override string DM_ModelType()
    {
        return ModelType;
    }

    /// <summary>
    /// Reports zero even after CopyFrom has registered links.
    /// </summary>
    public override int DM_DatafileCount()
    {
        return 0;
    }

    public override bool DM_IsCurrent()
    {
        return IsCurrent;
    }

    public override bool DM_UseComponentLibrary()
    {
        return UseComponentLibrary;
    }

    public override void DM_SetUseComponentLibrary(bool value)
    {
        UseComponentLibrary = value;
    }
}
