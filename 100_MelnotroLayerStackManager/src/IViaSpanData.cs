/*
 * Editable via span data: stack, names, via type and symmetry flag; SourceDrillPairName is
 * read-only here but IViaSpan redeclares it with a setter.
 */
namespace Melnotro.LayerStackManager
{
    using System;

    public interface IViaSpanData : ILayerSpanData
    {
        Guid Id { get; }

        Guid StackId { get; set; }

        string CustomName { get; set; }

        string AutoName { get; set; }

        ViaSpanType Type { get; set; }

        bool IsSymmetric { get; set; }

        string SourceDrillPairName { get; }
    }
}
