/*
 * Presents a transmission line's state to SDK clients through read-only getters that read
 * SourceObject on every call. Ids become brace-formatted GUID strings via SdkUtils.ExportGuid.
 * Lengths are converted to millimetres and the impedance error to RelativeUnit.Ratio. The
 * calculation mode is mapped to the SDK enum by member name. Optional numbers become a
 * TLsmSdkNullableDouble whose HasValue is false when the source value is absent.
 */
#nullable enable

namespace Melnotro.LayerStackManager.Module.Sdk;

using System.Runtime.InteropServices;
using Rt_LayerStackManager.Interfaces;
using Melnotro.Data.Dimensional;
using Melnotro.Infrastructure.Adapters;

/// <summary>
/// With ClassInterfaceType.None, COM generates no class interface, so clients reach this object
/// only through the interfaces it implements.
/// </summary>
[ComVisible(true)]
[ClassInterface(ClassInterfaceType.None)]
[Adapter(typeof(ITransmissionLine), typeof(ILsmSdkTransmissionLine), AdapterKind.Export)]
internal class SdkTransmissionLineExportAdapter : ExportAdapterBase<ITransmissionLine, ILsmSdkTransmissionLine>, ILsmSdkTransmissionLine
{
    public SdkTransmissionLineExportAdapter(ITransmissionLine sourceObject, IAdapterFactory adapterFactory, object? resolutionContext = null)
        : base(sourceObject, adapterFactory, resolutionContext) { }

    /// <summary>
    /// The adapter implements ILsmSdkTransmissionLine itself, so it hands back itself as the target
    /// object.
    /// </summary>
    protected override ILsmSdkTransmissionLine TargetObjectImpl => this;

    public TLsmSdkTLId GetState_Id() =>
        SourceObject.Id.ExportTransmissionLineId();

    public bool GetState_IsEnabled() =>
        SourceObject.IsEnabled;

    public bool GetState_IsDifferential() =>
        SourceObject.IsDifferential;

    public bool GetState_HasPlating() =>
        SourceObject.HasPlating;

    /// <summary>
    /// The source name gets the prefix "LsmTLCalcMode_" and is parsed case-insensitively, so a
    /// source member named Foo maps to the SDK member LsmTLCalcMode_Foo; a source name with no such
    /// SDK member makes Enum.Parse throw.
    /// </summary>
    public TLsmSdkTLCalcMode GetState_CalcMode() =>
        SdkUtils.ConvertEnum<TLCalculationMode, TLsmSdkTLCalcMode>(SourceObject.CalcMode, null, "LsmTLCalcMode_");

    public string GetState_TopRefLayerId() =>
        (SourceObject.TopRefLayerId).ExportGuid();

    public string GetState_BottomRefLayerId() =>
        (SourceObject.BottomRefLayerId).ExportGuid();

    /// <summary>
    /// When TraceWidth is present, the ?. chain converts it to millimetres and wraps the double
    /// with HasValue true; when it is null the whole chain is null and the ?? supplies HasValue
    /// false, the same pattern the other optional getters use.
    /// </summary>
    public TLsmSdkNullableDouble GetState_TraceWidth_mm() =>
        SourceObject.TraceWidth?.ConvertTo(LengthUnit.Millimeter).Value.ExportNullable()
        ?? new TLsmSdkNullableDouble { HasValue = false };

    public TLsmSdkNullableDouble GetState_EtchFactor() =>
        SourceObject.EtchFactor?.Value.ExportNullable()
        ?? new TLsmSdkNullableDouble { HasValue = false };

    public TLsmSdkNullableDouble GetState_TraceGap_mm() =>
        SourceObject.TraceGap?.ConvertTo(LengthUnit.Millimeter).Value.ExportNullable()
        ?? new TLsmSdkNullableDouble { HasValue = false };

    /// <summary>
    /// Each part of the parameters is exported separately by ExportTLElectricParams, which marks
    /// absent parts with HasValue false instead of failing.
    /// </summary>
    public TLsmSdkTLElectricParams GetState_ElectricParameters() =>
        SourceObject.ElectricParameters.ExportTLElectricParams();

    /// <summary>
    /// The error is converted to RelativeUnit.Ratio before it is exported, and an absent error
    /// gives HasValue false.
    /// </summary>
    public TLsmSdkNullableDouble GetState_ImpedanceErrorPercent() =>
        SourceObject.ImpedanceError?.ConvertTo(RelativeUnit.Ratio).Value.ExportNullable()
        ?? new TLsmSdkNullableDouble { HasValue = false };

    public string GetState_TLTypeName() =>
        SourceObject.TLTypeName;

    public bool GetState_IsCoated() =>
        SourceObject.IsCoated;

    public string GetState_CoatedLayerId() =>
        (SourceObject.CoatedLayerId).ExportGuid();

    public TLsmSdkNullableDouble GetState_CoatedHeight1_mm() =>
        SourceObject.CoatedHeight1?.ConvertTo(LengthUnit.Millimeter).Value.ExportNullable()
        ?? new TLsmSdkNullableDouble { HasValue = false };

    public TLsmSdkNullableDouble GetState_CoatedHeight2_mm() =>
        SourceObject.CoatedHeight2?.ConvertTo(LengthUnit.Millimeter).Value.ExportNullable()
        ?? new TLsmSdkNullableDouble { HasValue = false };

    public TLsmSdkNullableDouble GetState_ClearanceToPlane_mm() =>
        SourceObject.ClearanceToPlane?.ConvertTo(LengthUnit.Millimeter).Value.ExportNullable()
        ?? new TLsmSdkNullableDouble { HasValue = false };

    public bool GetState_IsCoplanar() =>
        SourceObject.IsCoplanar;
}
