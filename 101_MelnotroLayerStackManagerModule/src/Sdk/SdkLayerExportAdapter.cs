/*
 * Presents one internal layer to SDK callers as an ILsmSdkLayer2 COM object whose GetState_ and
 * SetState_ methods read and write the wrapped layer held in SourceObject. Identity and display
 * data come from the ILayer interface, while most editable stackup values are reached by casting
 * the same object to ILayer2 on every call. Ids are exported as strings, measured values go
 * through the SdkUtils length, mass and dimensionless converters, and enums are mapped by
 * ConvertEnum. Nested objects such as the reference, the property bag and the parent stack are
 * wrapped through the adapter factory. Several entity members are fixed: the providers, metadata
 * and category are null, and the revision is 0.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

using RT_XLibrariesInterfaces;

namespace Melnotro.LayerStackManager.Module.Sdk
{
    /// <summary>
    /// ILayer to SDK export adapter.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Infrastructure.Adapters.Adapter(typeof(ILayer), typeof(Rt_LayerStackManager.Interfaces.ILsmSdkLayer2), Infrastructure.Adapters.AdapterKind.Export)]
    internal class SdkLayerExportAdapter : Infrastructure.Adapters.ExportAdapterBase<ILayer, Rt_LayerStackManager.Interfaces.ILsmSdkLayer2>, Rt_LayerStackManager.Interfaces.ILsmSdkLayer2
    {
        /// <inheritdoc/>
        public SdkLayerExportAdapter(ILayer sourceObject, Infrastructure.Adapters.IAdapterFactory adapterFactory, object resolutionContext = null) : base(sourceObject, adapterFactory, resolutionContext)
        {
        }

        /// <inheritdoc/>
        protected override Rt_LayerStackManager.Interfaces.ILsmSdkLayer2 TargetObjectImpl => this;

        #region IXLibObject

        /// <inheritdoc/>
        public string GetSupportedInterfaces()
        {
            // TargetType comes from the adapter base, so the reported interface list follows the
            // SDK type given as this adapter's target instead of being hard-coded.
            return SdkUtils.GetSupportedXLibInterfaces(TargetType);
        }

        /// <inheritdoc/>
        public IXLibTypeMetadataProvider GetState_TypeProvider()
        {
            // No type metadata provider is supplied. SDK callers also receive null from
            // GetState_TypeMetadata and GetState_EntityProvider.
            return null;
        }

        #endregion

        #region IXLibEntity

        /// <inheritdoc/>
        public IXLibEntityProvider GetState_EntityProvider()
        {
            return null;
        }

        /// <inheritdoc/>
        public string GetState_Id()
        {
            // ExportGuid converts the internal Guid to its SDK string form; it is the counterpart
            // of the ImportGuid calls the editor adapter makes on incoming ids.
            return SdkUtils.ExportGuid(SourceObject.Id);
        }

        /// <inheritdoc/>
        public string GetState_TypeId()
        {
            return SdkUtils.ExportGuid(SourceObject.TypeId);
        }

        /// <inheritdoc/>
        public int GetState_RevisionId()
        {
            // The revision is always reported as 0, whatever changes the layer has gone through.
            return 0;
        }

        /// <inheritdoc/>
        public string GetState_Source()
        {
            return SourceObject.Source;
        }

        /// <inheritdoc/>
        public IXLibEntityReference GetState_Reference()
        {
            // The entity reference is not returned raw: the adapter factory wraps it as an
            // IXLibEntityReference.
            return AdapterFactory.ExportObject<Melnotro.ExtensibleLibraries.EntityReference, RT_XLibrariesInterfaces.IXLibEntityReference>(SourceObject.Reference);
        }

        /// <inheritdoc/>
        public IXLibTypeMetadata GetState_TypeMetadata()
        {
            return null;
        }

        /// <inheritdoc/>
        public string GetState_DisplayName()
        {
            return SourceObject.DisplayName;
        }

        /// <inheritdoc/>
        public bool GetState_IsReadOnly()
        {
            return SourceObject.IsReadOnly;
        }

        /// <inheritdoc/>
        public IXLibReadOnlyDictionaryByString GetState_Properties()
        {
            // The property bag is exported through the factory. SdkLayerPropertyValueExportAdapter
            // declares itself the export adapter for IReadOnlyDictionary<string, object> to
            // IXLibReadOnlyDictionaryByString.
            return AdapterFactory.ExportObject<IReadOnlyDictionary<string, object>, IXLibReadOnlyDictionaryByString>(SourceObject.Properties);
        }

        #endregion

        #region IXLibVersionedEntity

        /// <inheritdoc/>
        public string GetState_CategoryId()
        {
            // The category is always null for layers exported here.
            return null;
        }

        #endregion

        #region ILsmSdkLayer

        /// <inheritdoc/>
        public string GetState_Name()
        {
            // The name is read through ILayer but written in SetState_Name through
            // ILayer2.SetName. A layer object that is not also an ILayer2 can therefore be read,
            // but makes the setter throw NullReferenceException.
            return SourceObject.Name;
        }

        /// <inheritdoc/>
        public void SetState_Name([In][MarshalAs(UnmanagedType.BStr)] string argValue)
        { 
            (SourceObject as ILayer2).SetName(argValue);
        }

        /// <inheritdoc/>
        public bool GetState_IsEnabled()
        {
            // This follows the same split as the name: the value is read from ILayer and written
            // through ILayer2.SetEnabled.
            return SourceObject.IsEnabled;
        }

        /// <inheritdoc/>
        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetState_Note()
        {
            // Every ILayer2-based member casts with as on each call. If the wrapped layer does not
            // implement ILayer2, the cast gives null and the member access throws
            // NullReferenceException.
            return (SourceObject as ILayer2).Note;
        }

        /// <inheritdoc/>
        public void SetState_Note([In][MarshalAs(UnmanagedType.BStr)] string argValue)
        { 
            (SourceObject as ILayer2).Note = argValue;
        }

        /// <inheritdoc/>
        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetState_Comment()
        {
            return (SourceObject as ILayer2).Comment;
        }

        /// <inheritdoc/>
        public void SetState_Comment([In][MarshalAs(UnmanagedType.BStr)] string argValue)
        { 
            (SourceObject as ILayer2).Comment = argValue;
        }

        /// <inheritdoc/>
        public void SetState_IsEnabled([In][MarshalAs(UnmanagedType.I1)] bool argValue)
        { 
            (SourceObject as ILayer2).SetEnabled(argValue);
        }

        /// <inheritdoc/>
        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetState_MaterialName()
        {
            return (SourceObject as ILayer2).MaterialName;
        }

        /// <inheritdoc/>
        public void SetState_MaterialName([In][MarshalAs(UnmanagedType.BStr)] string argValue)
        { 
            (SourceObject as ILayer2).MaterialName = argValue;
        }

        /// <inheritdoc/>
        public Rt_LayerStackManager.Interfaces.TLsmSdkLengthValue GetState_Thickness()
        {
            // The setter imports with ImportLengthValueNotNull, whereas CoverlayExpansion and
            // PullbackDistance use ImportLengthValue.
            return SdkUtils.ExportLengthValue((SourceObject as ILayer2).Thickness);
        }

        /// <inheritdoc/>
        public void SetState_Thickness([In] Rt_LayerStackManager.Interfaces.TLsmSdkLengthValue argValue)
        { 
            (SourceObject as ILayer2).Thickness = SdkUtils.ImportLengthValueNotNull(argValue);
        }

        /// <inheritdoc/>
        public Rt_LayerStackManager.Interfaces.TLsmSdkNullableDouble GetState_DielectricConstant()
        {
            // Dielectric constant and loss tangent are dimensionless, so they travel as
            // TLsmSdkNullableDouble through the dimensionless converters in both directions.
            return SdkUtils.ExportDimensionlessValue((SourceObject as ILayer2).DielectricConstant);
        }

        /// <inheritdoc/>
        public void SetState_DielectricConstant([In] Rt_LayerStackManager.Interfaces.TLsmSdkNullableDouble argValue)
        { 
            (SourceObject as ILayer2).DielectricConstant = SdkUtils.ImportDimensionlessValue(argValue);
        }

        /// <inheritdoc/>
        public Rt_LayerStackManager.Interfaces.TLsmSdkNullableDouble GetState_LossTangent()
        {
            return SdkUtils.ExportDimensionlessValue((SourceObject as ILayer2).LossTangent);
        }

        /// <inheritdoc/>
        public void SetState_LossTangent([In] Rt_LayerStackManager.Interfaces.TLsmSdkNullableDouble argValue)
        { 
            (SourceObject as ILayer2).LossTangent = SdkUtils.ImportDimensionlessValue(argValue);
        }

        /// <inheritdoc/>
        public Rt_LayerStackManager.Interfaces.TLsmSdkLengthValue GetState_CoverlayExpansion()
        {
            // This is exported like thickness, but the setter uses ImportLengthValue instead of
            // the NotNull variant.
            return SdkUtils.ExportLengthValue((SourceObject as ILayer2).CoverlayExpansion);
        }

        /// <inheritdoc/>
        public void SetState_CoverlayExpansion([In] Rt_LayerStackManager.Interfaces.TLsmSdkLengthValue argValue)
        { 
            (SourceObject as ILayer2).CoverlayExpansion = SdkUtils.ImportLengthValue(argValue);
        }

        /// <inheritdoc/>
        public Rt_LayerStackManager.Interfaces.TLsmSdkLengthValue GetState_PullbackDistance()
        {
            return SdkUtils.ExportLengthValue((SourceObject as ILayer2).PullbackDistance);
        }

        /// <inheritdoc/>
        public void SetState_PullbackDistance([In] Rt_LayerStackManager.Interfaces.TLsmSdkLengthValue argValue)
        { 
            (SourceObject as ILayer2).PullbackDistance = SdkUtils.ImportLengthValue(argValue);
        }

        /// <inheritdoc/>
        public Rt_LayerStackManager.Interfaces.TLsmSdkCopperOrientation GetState_CopperOrientation()
        {
            // ConvertEnum receives the LsmCopperOrientation_ prefix only for the SDK enum, with
            // null for the LayerSchema side each time. The prefix is the third argument when
            // exporting here and the second when the setter imports.
            return SdkUtils.ConvertEnum<LayerSchema.CopperOrientation, Rt_LayerStackManager.Interfaces.TLsmSdkCopperOrientation>((SourceObject as ILayer2).CopperOrientation, null, "LsmCopperOrientation_");
        }

        /// <inheritdoc/>
        public void SetState_CopperOrientation([In] Rt_LayerStackManager.Interfaces.TLsmSdkCopperOrientation argValue)
        { 
            (SourceObject as ILayer2).CopperOrientation = SdkUtils.ConvertEnum<Rt_LayerStackManager.Interfaces.TLsmSdkCopperOrientation, LayerSchema.CopperOrientation>(argValue, "LsmCopperOrientation_", null);
        }

        /// <inheritdoc/>
        public Rt_LayerStackManager.Interfaces.TLsmSdkComponentPlacement GetState_ComponentPlacement()
        {
            // Component placement uses the same prefix arrangement, with LsmComponentPlacement_.
            return SdkUtils.ConvertEnum<LayerSchema.ComponentPlacement, Rt_LayerStackManager.Interfaces.TLsmSdkComponentPlacement>((SourceObject as ILayer2).ComponentPlacement, null, "LsmComponentPlacement_");
        }

        /// <inheritdoc/>
        public void SetState_ComponentPlacement([In] Rt_LayerStackManager.Interfaces.TLsmSdkComponentPlacement argValue)
        { 
            (SourceObject as ILayer2).ComponentPlacement = SdkUtils.ConvertEnum<Rt_LayerStackManager.Interfaces.TLsmSdkComponentPlacement, LayerSchema.ComponentPlacement>(argValue, "LsmComponentPlacement_", null);
        }

        /// <inheritdoc/>
        public int GetState_PositionInStack()
        {
            // The position is computed by ILayer2.GetPositionInLayerStack on each call and has no
            // matching setter in this adapter; the SDK layer editor adapter offers the move
            // methods.
            return (SourceObject as ILayer2).GetPositionInLayerStack();
        }

        /// <inheritdoc/>
        public Rt_LayerStackManager.Interfaces.TLsmSdkMassValue GetState_Weight()
        {
            // Weight is a mass value. Its setter uses ImportMassValueNotNull, in the same way
            // thickness is imported.
            return SdkUtils.ExportMassValue((SourceObject as ILayer2).Weight);
        }

        /// <inheritdoc/>
        public void SetState_Weight([In] Rt_LayerStackManager.Interfaces.TLsmSdkMassValue argValue)
        { 
            (SourceObject as ILayer2).Weight = SdkUtils.ImportMassValueNotNull(argValue);
        }

        /// <inheritdoc/>
        public bool GetState_HasPrimitives()
        {
            return SourceObject.HasPrimitives;
        }

        /// <inheritdoc/>
        public Rt_LayerStackManager.Interfaces.ILsmSdkLayerStack GetState_ParentStack()
        {
            // The parent stack is found through ILayer.GetParentLayerStack and wrapped as an
            // ILsmSdkLayerStack by the adapter factory.
            return AdapterFactory.ExportObject<ILayerStack, Rt_LayerStackManager.Interfaces.ILsmSdkLayerStack>(SourceObject.GetParentLayerStack());
        }

        #endregion
    }
}
