/*
 * Adapts a part-owned parameter to the document-model parameter interface. The owning document is
 * resolved on each request by the injected provider, using the owner part's schematic id and
 * hierarchy path plus a stored part argument. Varied values are built once, on first use, into a
 * sorted list, and that list backs indexing, counting and equality checks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using RT_Workspace;
using WS_Interfaces;

namespace Melnotro.Sch.Compilation.Adapters
{
	public class PartParameterAdapter : ParameterAdapter
	{
		private readonly Func<Layer2Id, HierarchyPath, PartAdapter, DocumentAdapter> ownerDocumentProvider;
		private readonly PartAdapter partArgumentForOwnerDocumentProvider;		
		private readonly Lazy<IReadOnlyList<VariedValueItemAdapter>> variedValueItems;
		
		/// <summary>
		/// Shared result for parameters with no varied values, so they allocate nothing.
		/// </summary>
		private static readonly IReadOnlyList<VariedValueItemAdapter> EmptyVariedValueItems = Array.Empty<VariedValueItemAdapter>();
		
		/// <summary>
		/// Hides the base owner with the part-typed view; the constructor only accepts a
		/// PartAdapter, so the cast holds.
		/// </summary>
		protected new PartAdapter OwnerObject => base.OwnerObject as PartAdapter;

		public PartParameterAdapter(Layer3Id id, ParameterInfo parameter, PartAdapter ownerObject, 
			Func<Layer2Id, HierarchyPath, PartAdapter, DocumentAdapter> ownerDocumentProvider, PartAdapter partArgumentForOwnerDocumentProvider) 
				: base(id, parameter, ownerObject, null)
		{			
			this.ownerDocumentProvider = ownerDocumentProvider;
			this.partArgumentForOwnerDocumentProvider = partArgumentForOwnerDocumentProvider;
			// Deferred so parameters whose varied values are never read skip sorting entirely.
			variedValueItems = new Lazy<IReadOnlyList<VariedValueItemAdapter>>(CollectVariedValueItems);
		}

		private IReadOnlyList<VariedValueItemAdapter> CollectVariedValueItems()
		{
			var varied = Parameter.VariedValues;
			if (varied.Count == 0)
				return EmptyVariedValueItems;

			// collect and sort
			var list = new List<VariedValueItemAdapter>();
			
			// Ordinal sort by variant name, then by value, e.g. ("B","1"),("A","2"),("A","1")
			// becomes ("A","1"),("A","2"),("B","1"), giving a stable order for index-based access
			// and comparison.
			var sortedItems = varied.OrderBy(varValue => varValue.variantName, StringComparer.Ordinal).ThenBy(varValue => varValue.value, StringComparer.Ordinal);
			foreach (var valueTuple in sortedItems)
				list.Add(new VariedValueItemAdapter(valueTuple.variantName, valueTuple.value));
			
			return list;
		}
		
		#region IParameter POD

		public override IDocument DM_OwnerDocument()
		{
			var partInfo = OwnerObject.PartInfo;			
			// The third argument is the part given at construction, not necessarily OwnerObject.
			return ownerDocumentProvider(partInfo.Part.GetSchematicId(), partInfo.HierarchyPath, partArgumentForOwnerDocumentProvider);
		}

		/// <summary>
		/// An out-of-range index throws from the underlying list.
		/// </summary>
		public override IVariedValueItem DM_VariedValueItems(int index) => variedValueItems.Value[index];

		public override int DM_VariedValueItemCount() => variedValueItems.Value.Count;

		public override bool DM_AreVariedValuesEqual(IParameter other)
		{
			var items = variedValueItems.Value;
			// Differing counts end the check before any item is read.
			if (items.Count != other.DM_VariedValueItemCount())
				return false;

			for (var i = 0; i < items.Count; i++)
			{
				var item = items[i];
				var otherItem = other.DM_VariedValueItems(i);
				// Items are paired by position, so equality depends on the other parameter listing
				// its items in matching order. Variant names compare ignoring case, while values
				// compare case-sensitively.
				if (!global::DXP.StringUtils.EqualsConsideringNullsAndEmptyValuesAsEqual(item.DM_VariantName(), otherItem.DM_VariantName(), StringComparison.OrdinalIgnoreCase) ||
					!global::DXP.StringUtils.EqualsConsideringNullsAndEmptyValuesAsEqual(item.DM_VariedValue(), otherItem.DM_VariedValue(), StringComparison.Ordinal))
					return false;
			}

			return true;
		}
		#endregion
	}
}
