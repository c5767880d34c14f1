/*
 * Exposes an internal stackup to COM under both ILsmSdkStackup and ILsmSdkStackup2, reading and
 * writing its roughness, copper resistance, via plating and temperature settings. It wraps its
 * stacks, impedance profiles and transmission lines as SDK collections, and the getters read the
 * live source on every call. Dimensional values cross COM as bare doubles. Their unit is set by a
 * conversion in the getter, by the unit named in the setter, or, for three getters, left as the
 * stored value's own unit. Enums are mapped by SdkUtils.ConvertEnum with string arguments that
 * change position between reading and writing.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Melnotro.Data.Dimensional;
using Melnotro.Infrastructure.Adapters;
using Melnotro.Infrastructure.Collections;
using Rt_LayerStackManager.Interfaces;
using RT_PCB;

namespace Melnotro.LayerStackManager.Module.Sdk
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Adapter(typeof(IStackup), typeof(ILsmSdkStackup))]
    internal class SdkStackupExportAdapter : ExportAdapterBase<IStackup, ILsmSdkStackup>, ILsmSdkStackup2, ILsmSdkStackup
    {
        public SdkStackupExportAdapter(IStackup sourceObject, IAdapterFactory adapterFactory, object resolutionContext = null) : base(sourceObject, adapterFactory, resolutionContext)
        {
        }

        protected override ILsmSdkStackup TargetObjectImpl => this;

        /// <summary>The stackup this adapter exports, which the SDK's stackup editor is given back.</summary>
        internal IStackup Stackup => SourceObject;


        public TLsmSdkStackupType GetState_Type()
        {
            return SdkUtils.ConvertEnum<StackupType, TLsmSdkStackupType>(SourceObject.Type, null, "LsmStackup_");
        }

        public bool GetState_IsSymmetric()
        {
            // The stackup counts as symmetric only when every stack is symmetric. A null source or
            // null Stacks gives false, while an empty Stacks gives true because All holds when
            // there are no elements.
            return SourceObject?.Stacks?.All(x => x.IsSymmetric) == true;
        }

        public TLsmSdkRoughnessModelType GetState_RoughnessModelType()
        {
            return SdkUtils.ConvertEnum<RoughnessModelType, TLsmSdkRoughnessModelType>(SourceObject.RoughnessModelType, null, "LsmTLRoughnessModel_");
        }

        public double GetState_RoughnessFactorModelSR_mm()
        {
            return SourceObject.RoughnessFactorModelSR.ConvertTo(LengthUnit.Millimeter).Value;
        }

        public double GetState_RoughnessFactorModelRFPercent()
        {
            return SourceObject.RoughnessFactorModelRF.ConvertTo(RelativeUnit.Percent).Value;
        }

        public ILsmSdkLayerStackCollection GetState_Stacks()
        {
            return AdapterFactory.ExportObject<IReadOnlyHashedList<System.Guid, ILayerStack>, ILsmSdkLayerStackCollection>(SourceObject.Stacks, null);
        }

        public ILsmSdkImpedanceProfileCollection GetState_ImpedanceProfiles()
        {
            return AdapterFactory.ExportObject<IReadOnlyHashedList<System.Guid, IImpedanceProfile>, ILsmSdkImpedanceProfileCollection>(SourceObject.ImpedanceProfiles, null);
        }

        public ILsmSdkTransmissionLineCollection GetState_TransmissionLines()
        {
            return AdapterFactory.ExportObject<IReadOnlyHashedCollection<TransmissionLineId, ITransmissionLine>, ILsmSdkTransmissionLineCollection>(SourceObject.TransmissionLines, null);
        }

        public double GetState_CopperResistance()
        {
            // Value is returned in whatever unit the stored resistance carries, while the setter
            // builds the value in nanoohms. Unlike the roughness and via-plating getters, no
            // conversion is made here.
            return SourceObject.CopperResistance.Value;
        }

        public double GetState_ViaPlatingThickness_mil()
        {
            return SourceObject.ViaPlatingThickness.ConvertTo(LengthUnit.Mil).Value;
        }

        public double GetState_AmbientTemperature()
        {
            // As with copper resistance, the number is in the stored value's own unit, while this
            // setter and the TemperatureRise setter build Celsius values.
            return SourceObject.AmbientTemperature.Value;
        }

        public double GetState_TemperatureRise()
        {
            return SourceObject.TemperatureRise.Value;
        }

        public void SetState_RoughnessModelType([In] TLsmSdkRoughnessModelType argRoughnessModelType)
        {
            // The string arguments are swapped relative to the getter, matching the reverse
            // conversion from the SDK enum to the internal enum.
            SourceObject.RoughnessModelType = SdkUtils.ConvertEnum<TLsmSdkRoughnessModelType, RoughnessModelType>(argRoughnessModelType, "LsmTLRoughnessModel_", null);
        }

        public void SetState_RoughnessFactorModelSR_mm([In] double argValue)
        {
            SourceObject.RoughnessFactorModelSR = new LengthValue(argValue, LengthUnit.Millimeter);
        }

        public void SetState_RoughnessFactorModelRFPercent([In] double argValue)
        {
            SourceObject.RoughnessFactorModelRF = new RelativePercentValue(argValue);
        }

        public void SetState_CopperResistance([In] double argValue)
        {
            SourceObject.CopperResistance = new ElectricResistanceValue(argValue, ElectricResistanceUnit.Nanoohm);
        }

        public void SetState_ViaPlatingThickness_mil([In] double argValue)
        {
            // A round trip keeps the number: setting 1.4 stores 1.4 mil, and the getter converts
            // back to mil and returns 1.4.
            SourceObject.ViaPlatingThickness = new LengthValue(argValue, LengthUnit.Mil);
        }

        public void SetState_AmbientTemperature([In] double argValue)
        {
            SourceObject.AmbientTemperature = new TemperatureValue(argValue, TemperatureUnit.Celsius);
        }

        public void SetState_TemperatureRise([In] double argValue)
        {
            SourceObject.TemperatureRise = new TemperatureValue(argValue, TemperatureUnit.Celsius);
        }
    }
}
