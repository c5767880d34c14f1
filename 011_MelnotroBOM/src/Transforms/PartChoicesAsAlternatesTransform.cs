/*
 * Splits a BOM component whose manufacturer parameters name more than one distinct part into one
 * component per distinct part, each tied to its own alternate catalog item. For each component,
 * the indexed manufacturer and supplier parameters are read until the first incomplete index. They
 * are then removed and rewritten under fresh indices: the first distinct part stays on the
 * original component, and each further part goes to a new alternative component that copies the
 * remaining parameters. A dictionary shared across the whole schema lets components with the same
 * catalog item and the same manufacturer group reuse one alternate item instead of creating
 * another.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Melnotro.BOM.Catalog;
using Melnotro.BOM.Schema;

namespace Melnotro.BOM.Transforms
{
	/// <summary>
	/// Moves the alternate part choices as alternate items within the same component to create a transformed schema.
	/// </summary>
	public sealed class PartChoicesAsAlternatesTransform : IBomSchemaTransform
	{
		/// <summary>
		/// Gets the default transform.
		/// </summary>
		/// <value>The default transform.</value>
		public static IBomSchemaTransform Default { get; } = new PartChoicesAsAlternatesTransform();

		/// <summary>
		/// Performs transformation on the specified schema.
		/// </summary>
		/// <param name="schema">The source schema to transform.</param>
		/// <returns>Transformed schema.</returns>
		public IBomSchema TransformSchema(IBomSchema schema)
		{
			// Keyed by the parent catalog item, each entry pairs a manufacturer group with the
			// alternate item created for it. It lives for one TransformSchema call, so reuse only
			// happens between components of the same schema.
			var addedAlternateItems = new Dictionary<IBomCatalogItem, List<Tuple<IList<ManufacturerInfo>, IBomCatalogItem>>>();
			// The snapshot is needed because TransformComponent adds alternative components to
			// schema.Components while the loop runs. Those added components are not themselves
			// transformed.
			schema.Components
				.ToList() // prevent modify during iteration
				.ForEach(c => TransformComponent(c, addedAlternateItems));

			// The input schema is changed in place and returned as is.
			return schema;
		}

		/// <summary>
		/// Example: manufacturer indices 0, 1 and 2 hold A, B and A, and suppliers S0, S1 and S2
		/// exist. Grouping gives [A, A] then [B], in first-seen order. The original component gets
		/// A at indices 0 and 1 with S0 and S1, and a new component gets B at index 0 with S2.
		/// </summary>
		private static void TransformComponent(IBomComponent component, Dictionary<IBomCatalogItem, List<Tuple<IList<ManufacturerInfo>, IBomCatalogItem>>> addedAlternateItems)
		{
			// ▒▒ Collect alternate part info, have to process in groups: ▒▒

			// 1. collect all manufacturer info from the parameters
			var manufacturers = CollectManufacturers(component).ToList();
			// GroupBy uses ManufacturerInfo.Equals, which compares the joined parameter values, so
			// identical entries collapse into one group and each distinct manufacturer becomes one
			// alternate part.
			var alternatePartGroups = manufacturers // 2. group the manufacturers to form alternate part groups
				.GroupBy(m => m)
				.ToList();

			// With zero or one distinct manufacturer the component keeps all its parameters,
			// supplier ones included.
			if (alternatePartGroups.Count <= 1) // 3. use default behavior if single part
				return;

			// Suppliers are read before removal, since the removal below deletes the very
			// parameter objects these entries point to.
			var suppliers = CollectSuppliers(component).ToList();

			// ▒▒ Setup each alternate part: ▒▒

			// 4. clear out all manufacturer and supplier parameters, to be re-populated
			RemoveParameters(component, manufacturers.SelectMany(m => m.ToParameters()));
			RemoveParameters(component, suppliers.SelectMany(s => s.ToParameters()));

			var schema = component.Schema;
			// Taken after removal, so the snapshot holds only parameters that are neither
			// manufacturer nor supplier ones; each new alternative component gets a copy, while
			// the original keeps them in place.
			IEnumerable<IBomParameter> baseParameters = component.Parameters.ToList();

			// Shared across all groups, so each supplier is handed out once, in index order; later
			// groups get no supplier once the list runs out.
			var supplierIndex = 0; // 5. scan through all suppliers, one pass through
			for (int partIndex = 0; partIndex < alternatePartGroups.Count; partIndex++) // 6. loop all alternate parts, grouped by the manufacturers
			{
				var partInfo = alternatePartGroups[partIndex].ToList();
				// 7. add all the manufacturers of this alternate part, 1 supplier if appropriate/available
				IBomComponent partComponent = component;

				// Group 0 reuses the original component; only later groups create new components.
				if (partIndex > 0) // 8. create additional components for each alternate part
				{
					// Returns the cached alternate item when an earlier component with the same
					// catalog item had the same manufacturer group.
					var alternateItem = GetOrCreateAlternateItem(component.CatalogItem, partInfo, schema.Manager.Catalog.Factory, addedAlternateItems);
					partComponent = schema.Factory.CreateAlternativeComponent(schema, alternateItem, component);
					baseParameters.ForEach(partComponent.Parameters.Set);
					schema.Components.Add(partComponent);
				}

				// Rewrites this group's manufacturers starting at index 0, so indices restart for
				// every component.
				AddPartChoices(partComponent, partInfo, suppliers, ref supplierIndex);
			}
		}

		/// <summary>
		/// Matches a group by SequenceEqual over ManufacturerInfo.Equals, so order and duplicate
		/// count both matter: [A, A] and [A] get different alternate items.
		/// </summary>
		private static IBomCatalogItem GetOrCreateAlternateItem(IBomCatalogItem parentItem, IList<ManufacturerInfo> manufacturers, IBomCatalogFactory factory, Dictionary<IBomCatalogItem, List<Tuple<IList<ManufacturerInfo>, IBomCatalogItem>>> addedAlternateItems)
		{
			if (!addedAlternateItems.TryGetValue(parentItem, out var alternates))
			{
				alternates = new List<Tuple<IList<ManufacturerInfo>, IBomCatalogItem>>();
				addedAlternateItems.Add(parentItem, alternates);
			}

			return alternates.FirstOrDefault(a => a.Item1.SequenceEqual(manufacturers))?.Item2 ?? IssueAlternateItem();

			// returns the new item and also updated the collections
			IBomCatalogItem IssueAlternateItem()
			{
				// The local function adds to the same list found or created above, so the next
				// lookup with this group finds the new item.
				var altItem = factory.CreateAlternateItem(parentItem);
				alternates.Add(Tuple.Create(manufacturers, altItem));

				return altItem;
			}
		}

		private static void RemoveParameters(IBomComponent component, IEnumerable<IBomParameter> parametersToRemove)
		{
			// ToParameters yields null for absent fields, hence the null filter; Distinct keeps
			// one parameter object from being removed twice.
			parametersToRemove.Where(p => p != null).Distinct().ForEach(p => component.Parameters.Remove(p));
		}

		/// <summary>
		/// The i-th manufacturer of the group is written at index i, and a supplier taken from the
		/// shared cursor goes to that same index i, not to the index it was read from.
		/// </summary>
		private static void AddPartChoices(IBomComponent component, IList<ManufacturerInfo> manufacturers, IList<SupplierInfo> suppliers, ref int supplierIndex)
		{
			for (int i = 0; i < manufacturers.Count; i++)
			{
				manufacturers[i].SetParameters(component.Parameters, i, component.Schema);

				// set distributor information as availability allows
				if (supplierIndex < suppliers.Count)
				{
					suppliers[supplierIndex].SetParameters(component.Parameters, i, component.Schema);
					supplierIndex++;
				}
			}
		}

		/// <summary>
		/// Calls provider with 0, 1, 2 and so on, and stops at the first null, so entries after a
		/// gap are never read: if index 1 is incomplete, index 2 is ignored even when complete.
		/// </summary>
		private static IEnumerable<T> TakeAsPossible<T>(Func<int, T> provider)
		{
			for (var i = 0; ; i++)
			{
				var part = provider(i);
				if (part == null) break;
				yield return part;
			}
		}

		private static IEnumerable<ManufacturerInfo> CollectManufacturers(IBomComponent component)
		{
			return TakeAsPossible(i => ManufacturerInfo.FromParameters(component.Parameters, i));
		}

		private static IEnumerable<SupplierInfo> CollectSuppliers(IBomComponent component)
		{
			return TakeAsPossible(i => SupplierInfo.FromParameters(component.Parameters, i));
		}

		/// <summary>
		/// Holds the five parameters found at one manufacturer index; FromParameters fills the
		/// fields directly as out arguments.
		/// </summary>
		private class ManufacturerInfo
		{
			private IBomParameter name;
			private IBomParameter partNumber;
			private IBomParameter lifecycle;
			private IBomParameter packaging;
			private IBomParameter alnevioId;

			public IBomParameter Name => name;
			public IBomParameter PartNumber => partNumber;
			public IBomParameter Lifecycle => lifecycle;
			public IBomParameter Packaging => packaging;
			public IBomParameter AlnevioId => alnevioId;

			/// <summary>
			/// An index counts only when both name and part number have non-empty values; the other
			/// three parameters may be missing.
			/// </summary>
			private bool IsValid() => !string.IsNullOrEmpty(Name?.StrValue) && !string.IsNullOrEmpty(PartNumber?.StrValue);

			public static ManufacturerInfo FromParameters(IBomParameterDictionary parameters, int manufacturerIndex)
			{
				var part = new ManufacturerInfo();
				parameters.TryGet(ParameterName.Manufacturer.Name(manufacturerIndex), out part.name);
				parameters.TryGet(ParameterName.Manufacturer.PartNumber(manufacturerIndex), out part.partNumber);
				parameters.TryGet(ParameterName.Manufacturer.Lifecycle(manufacturerIndex), out part.lifecycle);
				parameters.TryGet(ParameterName.Manufacturer.Packaging(manufacturerIndex), out part.packaging);
				parameters.TryGet(ParameterName.Manufacturer.AlnevioId(manufacturerIndex), out part.alnevioId);
				// Returning null here is what ends the TakeAsPossible scan.
				return part.IsValid() ? part : null;
			}

			public void SetParameters(IBomParameterDictionary parameters, int manufacturerIndex, IBomSchema schema)
			{
				SetParameter(parameters, ParameterName.Manufacturer.Name(manufacturerIndex), Name, schema);
				SetParameter(parameters, ParameterName.Manufacturer.PartNumber(manufacturerIndex), PartNumber, schema);
				SetParameter(parameters, ParameterName.Manufacturer.Lifecycle(manufacturerIndex), Lifecycle, schema);
				SetParameter(parameters, ParameterName.Manufacturer.Packaging(manufacturerIndex), Packaging, schema);
				SetParameter(parameters, ParameterName.Manufacturer.AlnevioId(manufacturerIndex), AlnevioId, schema);
			}

			private static void SetParameter(IBomParameterDictionary parameters, string parameterName, IBomParameter source, IBomSchema schema)
			{
				if (source == null)
					return;

				// Builds a new parameter under the target index name, copying value, type,
				// references, source, system flag and comparer, instead of reinserting the removed
				// source object.
				var targetParameter = schema.Factory.CreateParameter(parameterName, source.StrValue, source.Type, source.DocumentReferences, source.Source, source.IsSystem, source.Comparer);
				parameters.Set(targetParameter);
			}

			public IEnumerable<IBomParameter> ToParameters()
			{
				yield return Name;
				yield return PartNumber;
				yield return Lifecycle;
				yield return Packaging;
				yield return AlnevioId;
			}

			public override string ToString()
			{
				// Missing parameters and empty values both become empty strings, so they compare
				// equal; Equals and GetHashCode both rely on this text.
				return string.Join("|", ToParameters().Select(p => p?.StrValue ?? string.Empty));
			}

			public override bool Equals(object obj)
			{
				if (obj == null)
					return false;

				if (ReferenceEquals(this, obj))
					return true;

				return obj is ManufacturerInfo info && string.Equals(ToString(), info.ToString());
			}

			/// <summary>
			/// Hashes the same text that Equals compares, which GroupBy needs in order to bucket
			/// equal entries together.
			/// </summary>
			public override int GetHashCode() => ToString().GetHashCode();
		}

		/// <summary>
		/// Follows the ManufacturerInfo pattern over seven supplier parameters, but keeps reference
		/// equality, since suppliers are never grouped.
		/// </summary>
		private class SupplierInfo
		{
			private IBomParameter name;
			private IBomParameter partNumber;
			private IBomParameter currency;
			private IBomParameter stock;
			private IBomParameter packaging;
			private IBomParameter providerName;
			private IBomParameter providerGuid;

			public IBomParameter Name => name;
			public IBomParameter PartNumber => partNumber;
			public IBomParameter Currency => currency;
			public IBomParameter Stock => stock;
			public IBomParameter Packaging => packaging;
			public IBomParameter ProviderName => providerName;
			public IBomParameter ProviderGuid => providerGuid;

			private bool IsValid() => !string.IsNullOrEmpty(Name?.StrValue) && !string.IsNullOrEmpty(PartNumber?.StrValue);

			public static SupplierInfo FromParameters(IBomParameterDictionary parameters, int supplierIndex)
			{
				var part = new SupplierInfo();
				parameters.TryGet(ParameterName.Supplier.Name(supplierIndex), out part.name);
				parameters.TryGet(ParameterName.Supplier.PartNumber(supplierIndex), out part.partNumber);
				parameters.TryGet(ParameterName.Supplier.Currency(supplierIndex), out part.currency);
				parameters.TryGet(ParameterName.Supplier.Stock(supplierIndex), out part.stock);
				parameters.TryGet(ParameterName.Supplier.Packaging(supplierIndex), out part.packaging);
				parameters.TryGet(ParameterName.Supplier.ProviderName(supplierIndex), out part.providerName);
				parameters.TryGet(ParameterName.Supplier.ProviderGuid(supplierIndex), out part.providerGuid);
				return part.IsValid() ? part : null;
			}

			public void SetParameters(IBomParameterDictionary parameters, int supplierIndex, IBomSchema schema)
			{
				SetParameter(parameters, ParameterName.Supplier.Name(supplierIndex), Name, schema);
				SetParameter(parameters, ParameterName.Supplier.PartNumber(supplierIndex), PartNumber, schema);
				SetParameter(parameters, ParameterName.Supplier.Currency(supplierIndex), Currency, schema);
				SetParameter(parameters, ParameterName.Supplier.Stock(supplierIndex), Stock, schema);
				SetParameter(parameters, ParameterName.Supplier.Packaging(supplierIndex), Packaging, schema);
				SetParameter(parameters, ParameterName.Supplier.ProviderName(supplierIndex), ProviderName, schema);
				SetParameter(parameters, ParameterName.Supplier.ProviderGuid(supplierIndex), ProviderGuid, schema);
			}

			private static void SetParameter(IBomParameterDictionary parameters, string parameterName, IBomParameter source, IBomSchema schema)
			{
				if (source == null)
					return;

				var targetParameter = schema.Factory.CreateParameter(parameterName, source.StrValue, source.Type, source.DocumentReferences, source.Source, source.IsSystem, source.Comparer);
				parameters.Set(targetParameter);
			}

			public IEnumerable<IBomParameter> ToParameters()
			{
				yield return Name;
				yield return PartNumber;
				yield return Currency;
				yield return Stock;
				yield return Packaging;
				yield return ProviderName;
				yield return ProviderGuid;
			}
		}
	}
}
