/*
 * Shared empty read-only lists for adapter collections, so callers can return a non-null,
 * zero-length result without allocating. Each property returns the same Array.Empty instance every
 * time.
 */
using System;
using System.Collections.Generic;
using Melnotro.Har.Core.UDM.Adapters;

namespace Melnotro.Har.Core.UDM.AdaptersUtils
{
    public static class AdapterUtils
    {
        public static IReadOnlyList<ParameterAdapterBase> EmptyParameterAdapters { get; } = Array.Empty<ParameterAdapterBase>();
        public static IReadOnlyList<ImplementationAdapter> EmptyImplementationAdapters { get; } = Array.Empty<ImplementationAdapter>();
        public static IReadOnlyList<PartAdapter> EmptyPartAdapters { get; } = Array.Empty<PartAdapter>();
        public static IReadOnlyList<PinAdapter> EmptyPinAdapters { get; } = Array.Empty<PinAdapter>();
    }
}
