/*
 * Exposes one internal layer stack to COM, reading its id, name, type and flags. It wraps its
 * layers, via spans and drill spans as SDK collections through the adapter factory. Each getter
 * reads the live source, so results follow later edits to the stack. The setters write back the
 * name and the symmetric and flex flags.
 */
using System;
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
    [Adapter(typeof(ILayerStack), typeof(ILsmSdkLayerStack))]
    internal class SdkLayerStackExportAdapter : ExportAdapterBase<ILayerStack, ILsmSdkLayerStack>, ILsmSdkLayerStack
    {
        public SdkLayerStackExportAdapter(ILayerStack sourceObject, IAdapterFactory adapterFactory, object resolutionContext = null) : base(sourceObject, adapterFactory, resolutionContext)
        {
        }

        protected override ILsmSdkLayerStack TargetObjectImpl => this;


        public string GetState_Id()
        {
            return SdkUtils.ExportGuid(SourceObject.Id);
        }

        public string GetState_Name()
        {
            return SourceObject.Name;
        }

        public TLayerStackType GetState_Type()
        {
            // SdkUtils.ConvertEnum maps LayerStackType to the SDK's TLayerStackType and is given
            // "e" as its third argument. The stackup adapter swaps its two string arguments when
            // converting in the other direction.
            return SdkUtils.ConvertEnum<LayerStackType, TLayerStackType>(SourceObject.Type, null, "e");
        }

        public bool GetState_IsSymmetric()
        {
            return SourceObject.IsSymmetric;
        }

        public bool GetState_IsFlex()
        {
            return SourceObject.IsFlex;
        }

        public bool GetState_IsManaged()
        {
            return SourceObject.IsManaged;
        }

        public ILsmSdkLayerCollection GetState_Layers()
        {
            return AdapterFactory.ExportObject<IReadOnlyHashedList<System.Guid, ILayer>, ILsmSdkLayerCollection>(SourceObject.Layers, null);
        }

        public ILsmSdkViaSpanCollection GetState_ViaSpans()
        {
            return AdapterFactory.ExportObject<IReadOnlyHashedList<System.Guid, IViaSpan>, ILsmSdkViaSpanCollection>(SourceObject.ViaSpans, null);
        }

        public ILsmSdkDrillSpanCollection GetState_DrillSpans()
        {
            return AdapterFactory.ExportObject<IReadOnlyHashedList<System.Guid, IDrillSpan>, ILsmSdkDrillSpanCollection>(SourceObject.DrillSpans, null);
        }

        /// <summary>
        /// Renaming requires the source to also implement ILayerStack2; otherwise the as cast
        /// yields null and the call throws NullReferenceException.
        /// </summary>
        public void SetState_Name([In][MarshalAs(UnmanagedType.BStr)] string argName)
        {
            (SourceObject as ILayerStack2).SetName(argName);
        }

        public void SetState_IsSymmetric([In][MarshalAs(UnmanagedType.I1)] bool argValue)
        {
            // Assigning only when the value differs keeps a repeated call with the same value from
            // running the property setter.
            if (SourceObject.IsSymmetric != argValue) SourceObject.IsSymmetric = argValue;
        }

        public void SetState_IsFlex([In][MarshalAs(UnmanagedType.I1)] bool argValue)
        {
            if (SourceObject.IsFlex != argValue) SourceObject.IsFlex = argValue;
        }
    }
}
