/*
 * Exposes a read-only list of via spans, keyed by Guid, to SDK clients. Items are looked up either
 * by position or by a GUID string, and each result is wrapped by AdapterFactory using
 * ResolutionContext.
 */
#nullable enable

namespace Melnotro.LayerStackManager.Module.Sdk;

using System;
using System.Runtime.InteropServices;
using Rt_LayerStackManager.Interfaces;
using Melnotro.Infrastructure.Adapters;
using Melnotro.Infrastructure.Collections;

[ComVisible(true)]
[ClassInterface(ClassInterfaceType.None)]
[Adapter(typeof(IReadOnlyHashedList<Guid, IViaSpan>), typeof(ILsmSdkViaSpanCollection), AdapterKind.Export)]
internal class SdkViaSpanCollectionExportAdapter : ExportAdapterBase<IReadOnlyHashedList<Guid, IViaSpan>, ILsmSdkViaSpanCollection>, ILsmSdkViaSpanCollection
{
    public SdkViaSpanCollectionExportAdapter(IReadOnlyHashedList<Guid, IViaSpan> sourceObject, IAdapterFactory adapterFactory, object? resolutionContext = null)
        : base(sourceObject, adapterFactory, resolutionContext) { }

    protected override ILsmSdkViaSpanCollection TargetObjectImpl => this;

    public int GetCount() =>
        SourceObject.Count;

    /// <summary>
    /// The index goes to the list indexer unchecked, so any range rule is the list's own.
    /// </summary>
    public ILsmSdkViaSpan GetItem(int argIndex) =>
        AdapterFactory.ExportObject<IViaSpan, ILsmSdkViaSpan>(SourceObject[argIndex], ResolutionContext);

    /// <summary>
    /// The id may be in any layout Guid.Parse accepts; null or malformed text throws before the
    /// lookup.
    /// </summary>
    public ILsmSdkViaSpan GetItemById([In, MarshalAs(UnmanagedType.BStr)] string argId) =>
        AdapterFactory.ExportObject<IViaSpan, ILsmSdkViaSpan>(SourceObject.GetByKey((SdkUtils.ImportGuid(argId))), ResolutionContext);

}
