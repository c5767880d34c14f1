/*
 * Presents a Guid-keyed list of layer stacks to COM as a collection that can be read by position
 * or by id. Each stack handed out is wrapped by the adapter factory with no resolution context.
 */
using System;
using System.Runtime.InteropServices;
using Melnotro.Infrastructure.Adapters;
using Melnotro.Infrastructure.Collections;
using Rt_LayerStackManager.Interfaces;

namespace Melnotro.LayerStackManager.Module.Sdk
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Adapter(typeof(IReadOnlyHashedList<Guid, ILayerStack>), typeof(ILsmSdkLayerStackCollection))]
    internal class SdkLayerStackCollectionExportAdapter : ExportAdapterBase<IReadOnlyHashedList<Guid, ILayerStack>, ILsmSdkLayerStackCollection>, ILsmSdkLayerStackCollection
    {
        public SdkLayerStackCollectionExportAdapter(IReadOnlyHashedList<Guid, ILayerStack> sourceObject, IAdapterFactory adapterFactory, object resolutionContext = null)
            : base(sourceObject, adapterFactory, resolutionContext)
        {
        }

        protected override ILsmSdkLayerStackCollection TargetObjectImpl => this;


        public int GetCount()
        {
            return SourceObject.Count;
        }

        public ILsmSdkLayerStack GetItem([In] int argIndex)
        {
            // The position follows the order of the hashed list itself.
            return AdapterFactory.ExportObject<ILayerStack, ILsmSdkLayerStack>(SourceObject[argIndex], null);
        }

        public ILsmSdkLayerStack GetItemById([In][MarshalAs(UnmanagedType.BStr)] string argId)
        {
            // The id arrives as a BStr string, and SdkUtils.ImportGuid turns it into a Guid before
            // the keyed lookup.
            return AdapterFactory.ExportObject<ILayerStack, ILsmSdkLayerStack>(SourceObject.GetByKey(SdkUtils.ImportGuid(argId)), null);
        }
    }
}
