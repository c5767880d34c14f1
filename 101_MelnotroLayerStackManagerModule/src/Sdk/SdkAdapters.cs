/*
 * Defines the COM-visible adapters that present internal stackup objects to SDK callers: the
 * document editor, drill spans, impedance profiles, layers, and the keyed collections of those
 * three. Each adapter carries an Adapter attribute that pairs a source type with an SDK interface.
 * SdkAdapterResolver registers the adapters of this assembly, so an AdapterFactory can find the
 * adapter for a requested pair. Each adapter gets its source object, factory and resolution
 * context through ExportAdapterBase and returns itself as the target. Nested objects are asked of
 * the factory each time a getter is called. GUIDs cross as strings through SdkUtils, and enums go
 * through SdkUtils.ConvertEnum with a prefix string for each enum.
 */
using Melnotro.Data.Dimensional;
using Melnotro.Infrastructure.Adapters;
using Melnotro.LayerStackManager.Services;
using Rt_LayerStackManager.Interfaces;
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Melnotro.Infrastructure.Collections;

namespace Melnotro.LayerStackManager.Module.Sdk
{
    /// <summary>
    /// Used by LayerStackDocument to build its AdapterFactory.
    /// </summary>
    internal class SdkAdapterResolver : DefaultAdapterResolver
    {
        public SdkAdapterResolver()
        {
            // Scans the assembly that contains this code, which is where every adapter defined
            // below lives.
            RegisterAdapters(Assembly.GetExecutingAssembly());
        }
    }

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Adapter(typeof(IStackupDocumentEditor), typeof(ILsmSdkDocumentEditor))]
    internal class SdkDocumentEditorExportAdapter : ExportAdapterBase<IStackupDocumentEditor, ILsmSdkDocumentEditor>, ILsmSdkDocumentEditor
    {
        public SdkDocumentEditorExportAdapter(IStackupDocumentEditor sourceObject, IAdapterFactory adapterFactory, object resolutionContext = null)
            : base(sourceObject, adapterFactory, resolutionContext)
        {
        }

        /// <summary>
        /// Returning this makes the adapter itself the object that COM callers see as
        /// ILsmSdkDocumentEditor, and the same holds for every adapter in this file.
        /// </summary>
        protected override ILsmSdkDocumentEditor TargetObjectImpl => this;

        /// <summary>
        /// Each sub-editor getter exports the matching editor of the wrapped
        /// IStackupDocumentEditor, and none of them passes a resolution context.
        /// </summary>
        public ILsmSdkLayerEditor GetLayerEditor()
        {
            return AdapterFactory.ExportObject<ILayerEditor, ILsmSdkLayerEditor>(SourceObject.LayerEditor);
        }

        public ILsmSdkLayerStackEditor GetLayerStackEditor()
        {
            return AdapterFactory.ExportObject<ILayerStackEditor, ILsmSdkLayerStackEditor>(SourceObject.StackEditor);
        }

        public ILsmSdkStackupEditor GetStackupEditor()
        {
            return AdapterFactory.ExportObject<IStackupEditor, ILsmSdkStackupEditor>(SourceObject.StackupEditor);
        }

        public ILsmSdkViaSpanEditor GetViaSpanEditor()
        {
            return AdapterFactory.ExportObject<IViaSpanEditor, ILsmSdkViaSpanEditor>(SourceObject.ViaSpanEditor);
        }
    }

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Adapter(typeof(IReadOnlyHashedList<Guid, IDrillSpan>), typeof(ILsmSdkDrillSpanCollection))]
    internal class SdkDrillSpanCollectionExportAdapter : ExportAdapterBase<IReadOnlyHashedList<Guid, IDrillSpan>, ILsmSdkDrillSpanCollection>, ILsmSdkDrillSpanCollection
    {
        public SdkDrillSpanCollectionExportAdapter(IReadOnlyHashedList<Guid, IDrillSpan> sourceObject, IAdapterFactory adapterFactory, object resolutionContext = null)
            : base(sourceObject, adapterFactory, resolutionContext)
        {
        }

        protected override ILsmSdkDrillSpanCollection TargetObjectImpl => this;

        public int GetCount()
        {
            return SourceObject.Count;
        }

        /// <summary>
        /// argIndex goes straight to the list indexer, so an out-of-range index is handled however
        /// the list handles it.
        /// </summary>
        public ILsmSdkDrillSpan GetItem(int argIndex)
        {
            return AdapterFactory.ExportObject<IDrillSpanData, ILsmSdkDrillSpan>(SourceObject[argIndex], ResolutionContext);
        }

        public ILsmSdkDrillSpan GetItemById([In, MarshalAs(UnmanagedType.BStr)] string argId)
        {
            // The string id is turned into a Guid by SdkUtils.ImportGuid and then looked up with
            // GetByKey; a missing key is handled by GetByKey.
            return AdapterFactory.ExportObject<IDrillSpanData, ILsmSdkDrillSpan>(SourceObject.GetByKey(SdkUtils.ImportGuid(argId)), ResolutionContext);
        }
    }

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Adapter(typeof(IDrillSpan), typeof(ILsmSdkDrillSpan))]
    internal class SdkDrillSpanExportAdapter : ExportAdapterBase<IDrillSpan, ILsmSdkDrillSpan>, ILsmSdkDrillSpan
    {
        public SdkDrillSpanExportAdapter(IDrillSpan sourceObject, IAdapterFactory adapterFactory, object resolutionContext = null)
            : base(sourceObject, adapterFactory, resolutionContext)
        {
        }

        protected override ILsmSdkDrillSpan TargetObjectImpl => this;

        public string GetState_Id() {
            // The Guid goes out as a string through SdkUtils.ExportGuid.
            return SdkUtils.ExportGuid(SourceObject.Id);
        }

        public string GetState_CustomName() {
            return SourceObject.CustomName;
        }

        public string GetState_AutoName() {
            return SourceObject.AutoName;
        }

        public TLsmSdkDrillSpanType GetState_Type() {
            // Maps the internal DrillSpanType onto the SDK enum through ConvertEnum, using the
            // LsmDrillSpanType_ prefix and a null second argument.
            return SdkUtils.ConvertEnum<DrillSpanType, TLsmSdkDrillSpanType>(SourceObject.Type, null, "LsmDrillSpanType_");
        }

        public bool GetState_IsSymmetric() {
            return SourceObject.IsSymmetric;
        }
    }

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Adapter(typeof(IReadOnlyHashedList<Guid, IImpedanceProfile>), typeof(ILsmSdkImpedanceProfileCollection))]
    internal class SdkImpedanceProfileCollectionExportAdapter : ExportAdapterBase<IReadOnlyHashedList<Guid, IImpedanceProfile>, ILsmSdkImpedanceProfileCollection>, ILsmSdkImpedanceProfileCollection
    {
        public SdkImpedanceProfileCollectionExportAdapter(IReadOnlyHashedList<Guid, IImpedanceProfile> sourceObject, IAdapterFactory adapterFactory, object resolutionContext = null)
            : base(sourceObject, adapterFactory, resolutionContext)
        {
        }

        protected override ILsmSdkImpedanceProfileCollection TargetObjectImpl => this;

        public int GetCount()
        {
            return SourceObject.Count;
        }

        public ILsmSdkImpedanceProfile GetItem([In] int argIndex)
        {
            return AdapterFactory.ExportObject<IImpedanceProfile, ILsmSdkImpedanceProfile>(SourceObject[argIndex]);
        }

        public ILsmSdkImpedanceProfile GetItemById([In, MarshalAs(UnmanagedType.BStr)] string argId)
        {
            return AdapterFactory.ExportObject<IImpedanceProfile, ILsmSdkImpedanceProfile>(SourceObject.GetByKey(SdkUtils.ImportGuid(argId)));
        }
    }

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Adapter(typeof(IImpedanceProfile), typeof(ILsmSdkImpedanceProfile))]
    internal class SdkImpedanceProfileExportAdapter : ExportAdapterBase<IImpedanceProfile, ILsmSdkImpedanceProfile>, ILsmSdkImpedanceProfile
    {
        public SdkImpedanceProfileExportAdapter(IImpedanceProfile sourceObject, IAdapterFactory adapterFactory, object resolutionContext = null)
            : base(sourceObject, adapterFactory, resolutionContext)
        {
        }

        protected override ILsmSdkImpedanceProfile TargetObjectImpl => this;

        public string GetState_Id() {
            return SdkUtils.ExportGuid(SourceObject.Id);
        }

        public string GetState_CustomName() {
            return SourceObject.CustomName;
        }

        public string GetState_AutoName() {
            return SourceObject.AutoName;
        }

        public TLsmSdkImpedanceProfileType GetState_Type() {
            // Same enum mapping as for drill spans, but with the LsmTLImpedance_ prefix.
            return SdkUtils.ConvertEnum<ImpedanceProfileType, TLsmSdkImpedanceProfileType>(SourceObject.Type, null, "LsmTLImpedance_");
        }

        public double GetState_Impedance_ohm()
        {
            // The value is converted to ohms before its raw number is returned, so callers always
            // get ohms whatever the stored unit; a value held as 0.05 kilo-ohm would come back as
            // 50.
            ElectricResistanceValue v = SourceObject.Impedance;
            v = v.ConvertTo(ElectricResistanceUnit.Ohm);
            return v.Value;
        }

        public double GetState_TolerancePercent()
        {
            // Tolerance is a relative value converted to percent, so a relative value of one tenth
            // comes back as 10.
            return SourceObject.Tolerance.ConvertTo(RelativeUnit.Percent).Value;
        }
    }

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Adapter(typeof(IReadOnlyHashedList<Guid, ILayer>), typeof(ILsmSdkLayerCollection))]
    internal class SdkLayerCollectionExportAdapter : ExportAdapterBase<IReadOnlyHashedList<Guid, ILayer>, ILsmSdkLayerCollection>, ILsmSdkLayerCollection
    {
        public SdkLayerCollectionExportAdapter(IReadOnlyHashedList<Guid, ILayer> sourceObject, IAdapterFactory adapterFactory, object resolutionContext = null)
            : base(sourceObject, adapterFactory, resolutionContext)
        {
        }

        protected override ILsmSdkLayerCollection TargetObjectImpl => this;

        public int GetCount()
        {
            return SourceObject.Count;
        }

        public ILsmSdkLayer GetItem(int argIndex)
        {
            return AdapterFactory.ExportObject<ILayer, ILsmSdkLayer>(SourceObject[argIndex], ResolutionContext);
        }

        public ILsmSdkLayer GetItemById([In, MarshalAs(UnmanagedType.BStr)] string argId)
        {
            return AdapterFactory.ExportObject<ILayer, ILsmSdkLayer>(SourceObject.GetByKey(SdkUtils.ImportGuid(argId)), ResolutionContext);
        }
    }
}
