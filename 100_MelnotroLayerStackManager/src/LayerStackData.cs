/*
 * One layer stack: its identity, its flags and three keyed lists for layers, via spans and drill
 * spans. The public HashedList properties are the ones that change. The explicit interface members
 * return read-only views of the same lists, typed to the interfaces, so readers see every change.
 */
using System;

using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Extensions;

namespace Melnotro.LayerStackManager
{
	public class LayerStackData : ILayerStackData
	{
		//---------------------------------------------------------------------------------------------------------

		public Guid Id { get; set; }
		/// <summary>
		/// Null when the stack was not made from a template.
		/// </summary>
		public Guid? TemplateId { get; set; }
		public string Name { get; set; }
		public LayerStackType Type { get; set; }
		public bool IsSymmetric { get; set; }
		public bool LibraryCompliance { get; set; }
		public bool IsFlex { get; set; }
		public bool IsManaged { get; set; }

		//---------------------------------------------------------------------------------------------------------

		IReadOnlyHashedList<Guid, ILayerData> ILayerStackData.Layers
			=> Layers.AsGeneralizedReadOnlyHashedList<Guid, LayerData, ILayerData>();

		/// <summary>
		/// Each read calls AsGeneralizedReadOnlyHashedList again over the live ViaSpans list.
		/// </summary>
		IReadOnlyHashedList<Guid, IViaSpanData> ILayerStackData.ViaSpans
			=> ViaSpans.AsGeneralizedReadOnlyHashedList<Guid, ViaSpanData, IViaSpanData>();

		IReadOnlyHashedList<Guid, IDrillSpanData> ILayerStackData.DrillSpans
			=> DrillSpans.AsGeneralizedReadOnlyHashedList<Guid, DrillSpanData, IDrillSpanData>();

		//---------------------------------------------------------------------------------------------------------

		public HashedList<Guid, LayerData> Layers { get; } =
			new HashedList<Guid, LayerData>(l => l.Id);

		/// <summary>
		/// Via spans are keyed by their Id alone here, even though ViaSpanData also carries a
		/// StackId.
		/// </summary>
		public HashedList<Guid, ViaSpanData> ViaSpans { get; } =
			new HashedList<Guid, ViaSpanData>(vs => vs.Id);

		public HashedList<Guid, DrillSpanData> DrillSpans { get; } =
			new HashedList<Guid, DrillSpanData>(ds => ds.Id);
	}
}
