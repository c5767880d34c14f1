/*
 * Stack data: identity, optional template id, name, type, managed flag, and Guid-keyed layers, via
 * spans and drill spans. The symmetry, library compliance and flex flags are settable; every other
 * member is read-only.
 */
using System;
using Melnotro.Infrastructure.Collections;

namespace Melnotro.LayerStackManager
{
    public interface ILayerStackData
    {
        Guid Id { get; }

        Guid? TemplateId { get; }

        string Name { get; }

        LayerStackType Type { get; }

        bool IsSymmetric { get; set; }

        bool LibraryCompliance { get; set; }

        bool IsFlex { get; set; }

        bool IsManaged { get; }

        IReadOnlyHashedList<Guid, ILayerData> Layers { get; }

        IReadOnlyHashedList<Guid, IViaSpanData> ViaSpans { get; }

        IReadOnlyHashedList<Guid, IDrillSpanData> DrillSpans { get; }
    }
}
