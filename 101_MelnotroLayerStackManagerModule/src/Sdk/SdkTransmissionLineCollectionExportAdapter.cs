/*
 * Presents a set of transmission lines keyed by TransmissionLineId to COM. Lines can be read by
 * position or by an SDK id that SdkUtils turns into the internal key, and each line handed out is
 * wrapped by the adapter factory.
 */
using System.Linq;
using System.Runtime.InteropServices;
using Melnotro.Infrastructure.Adapters;
using Melnotro.Infrastructure.Collections;
using Rt_LayerStackManager.Interfaces;

namespace Melnotro.LayerStackManager.Module.Sdk
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Adapter(typeof(IReadOnlyHashedCollection<TransmissionLineId, ITransmissionLine>), typeof(ILsmSdkTransmissionLineCollection))]
    internal class SdkTransmissionLineCollectionExportAdapter : ExportAdapterBase<IReadOnlyHashedCollection<TransmissionLineId, ITransmissionLine>, ILsmSdkTransmissionLineCollection>, ILsmSdkTransmissionLineCollection
    {
        public SdkTransmissionLineCollectionExportAdapter(IReadOnlyHashedCollection<TransmissionLineId, ITransmissionLine> sourceObject, IAdapterFactory adapterFactory, object resolutionContext = null)
            : base(sourceObject, adapterFactory, resolutionContext)
        {
        }

        protected override ILsmSdkTransmissionLineCollection TargetObjectImpl => this;


        public int GetCount()
        {
            return SourceObject.Count;
        }

        public ILsmSdkTransmissionLine GetItem([In] int argIndex)
        {
            // ToList copies the whole collection on each call, so positions follow its enumeration
            // order. An index outside 0 to Count minus 1 throws ArgumentOutOfRangeException from
            // the list indexer.
            return AdapterFactory.ExportObject<ITransmissionLine, ILsmSdkTransmissionLine>(SourceObject.ToList()[argIndex], null);
        }

        public ILsmSdkTransmissionLine GetItemById([In] TLsmSdkTLId argId)
        {
            return AdapterFactory.ExportObject<ITransmissionLine, ILsmSdkTransmissionLine>(SourceObject.GetByKey(SdkUtils.ImportTransmissionLineId(argId)), null);
        }
    }
}
