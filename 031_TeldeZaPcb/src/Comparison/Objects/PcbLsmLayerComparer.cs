/*
 * Compares layers from a layer stack manager, identifying each layer by its id qualified with its
 * parent stack's id. If no usable id is found, the stack-qualified name becomes the handle
 * instead. The display name is always the stack-qualified name. Physical properties are registered
 * with the parent's length, nullable-double and mass comparers and converters.
 */
using TeldeZa.Converters;
using TeldeZa.Contracts;
using Rt_LayerStackManager.Interfaces;
using Melnotro.RT.Common;
using Zamm.CollectionUtils;
using TeldeZa.Pcb.Converters;
using TeldeZa.Helpers;

namespace TeldeZa.Pcb.Comparison.Objects;

internal class PcbLsmLayerComparer<TObj> : PcbObjectComparer<TObj> where TObj : ILsmSdkLayer2
{
    public PcbLsmLayerComparer(PcbComparer parent, IComparisonContext context)
        : base(parent, context)
    {
    }

    /// <summary>
    /// With a parent stack the id string always contains "-", so it is never empty; the name
    /// fallback is used only for a layer with no parent stack and a null or empty id.
    /// </summary>
    protected override string? GetHandle(TObj obj)
    {
        string fullLayerGuid = GetFullLayerGuid(obj);
        if (!string.IsNullOrEmpty(fullLayerGuid))
        {
            return fullLayerGuid;
        }

        return GetFullLayerName(obj);
    }

    /// <summary>
    /// For stack id "S1" and layer id "L3" this gives "S1-L3"; without a parent stack the bare
    /// layer id is returned and may be null.
    /// </summary>
    private string? GetFullLayerGuid(TObj obj)
    {
        ILsmSdkLayerStack? parentStack = obj.GetState_ParentStack();
        if (parentStack != null)
        {
            return $"{parentStack.GetState_Id()}-{obj.GetState_Id()}";
        }
        return obj.GetState_Id();
    }
    /// <summary>
    /// Built the same way as the id form, so stack name "Top" and layer name "Core" give
    /// "Top-Core".
    /// </summary>
    private string? GetFullLayerName(TObj obj)
    {
        ILsmSdkLayerStack? parentStack = obj.GetState_ParentStack();
        if (parentStack != null)
        {
            return $"{parentStack.GetState_Name()}-{obj.GetState_Name()}";
        }
        return obj.GetState_Name();
    }
    protected override string GetName(TObj obj)
    {
        return GetFullLayerName(obj);
    }

    protected override string GetKind(TObj obj)
    {
        return "Layer";
    }

    public override void RegisterProperties()
    {
        base.RegisterProperties();

        RegisterProperty("Thickness", (TObj obj) => obj.GetState_Thickness(), Parent.LengthValueComparer, Parent.LengthValueConverter,
                                                                              (TObj obj) => DiffHelper.GetSizeStrFromLengthValue(obj.GetState_Thickness()));

        RegisterProperty("Material", (TObj obj) => obj.GetState_MaterialName());

        // Dielectric constant and loss tangent can be absent, so they use the nullable-double
        // comparer and formatter.
        RegisterProperty("DielectricConstant", (TObj obj) => obj.GetState_DielectricConstant(), Parent.NullableDoubleComparer, Parent.NullableDoubleConverter,
                                                                                               (TObj obj) => DiffHelper.GetDoubleStrFromNullableValue(obj.GetState_DielectricConstant()));

        RegisterProperty("LossTangent", (TObj obj) => obj.GetState_LossTangent(), Parent.NullableDoubleComparer, Parent.NullableDoubleConverter,
                                                                                  (TObj obj) => DiffHelper.GetDoubleStrFromNullableValue(obj.GetState_LossTangent()));

        // LayerType is compared as the readable name from LsmHelper, while the raw type id is kept
        // as metadata.
        RegisterProperty("LayerType", (TObj obj) => LsmHelper.GetLayerTypeName(obj.GetState_TypeId()), getPropertyMetadataFunc: (TObj obj) => obj.GetState_TypeId());

        RegisterProperty("PositionInStack", (TObj obj) => obj.GetState_PositionInStack());

        // Weight uses the parent's mass comparer and converter, and mass formatting for its
        // metadata string.
        RegisterProperty("Weight", (TObj obj) => obj.GetState_Weight(), Parent.MassValueComparer, Parent.MassValueConverter,
                                                                         (TObj obj) => DiffHelper.GetMassStrFromMassValue(obj.GetState_Weight()));
    }
}
