using System.Collections.Generic;
using System.Linq;

namespace Melnotro.BOM.Repository
{
	/// <summary>
	/// Provides extensions for <see cref="IBomRepositoryComponent"/>
	/// </summary>
	public static class Extensions
	{
		/// <summary>
		/// Gets components according to variant.
		/// The resulting enumeration may contain components of different variants,
		/// so in case of the provided <paramref name="variantName"/> is "A" the component
		/// (resulting enumeration item) could have variations "B", "C" ... but the enumeration belongs to "A", meaning
		/// that it is what user should work with. It's a sort of unfolding of the current components data.
		/// </summary>
		/// <param name="components">Components.</param>
		/// <param name="variantName">Variant name.</param>
		public static IEnumerable<IBomRepositoryComponent> Variant(this IEnumerable<IBomRepositoryComponent> components,
			string variantName)
		{
			// Iteration is lazy, so components are read each time the result is enumerated, and a
			// null sequence throws only when enumeration starts.
			foreach (var component in components)
			{
				// A blank variant name, or a component with no variation for that variant, passes
				// the base component through. The output therefore always has one item per input
				// item.
				if (!string.IsNullOrWhiteSpace(variantName) && component.HasVariations &&
				    component.Variations.TryGetValue(variantName, out var variation))
					yield return variation;
				else
					yield return component;
			}
		}

		/// <summary>
		/// Gets components that were replaced in the selected variant,
		/// excluding those marked as to-be-depopulated in that variant.
		/// </summary>
		/// <param name="components">Components.</param>
		/// <param name="variantName">Variant name.</param>
		public static IEnumerable<IBomRepositoryComponent> Replaced(this IEnumerable<IBomRepositoryComponent> components,
			string variantName)
		{
			// With no variant selected the result is empty, even when components have variations.
			if (string.IsNullOrWhiteSpace(variantName))
				yield break;

			// Components with no variation for the variant are left out entirely, so the result
			// can be shorter than the input.
			foreach (var component in components)
			{
				// HasVariations is tested first, which keeps Variations from being read for
				// components that report none.
				if (component.HasVariations &&
				    component.Variations.TryGetValue(variantName, out var variation) &&
				    variation.IsFitted)
				{
					// Only fitted variations are returned, so a replacement that the variant
					// leaves unfitted is dropped.
					yield return variation;
				}
			}
		}

		/// <summary>
		/// Gets a replaced variant of the repository element.
		/// </summary>
		public static IEnumerable<IBomRepositoryComponent> ReplacedCurrentVariant(
			this IEnumerable<IBomRepositoryComponent> components)
		{
			// The variant is read from the first component's repository, on the assumption that
			// every component shares that repository. An empty input gives null, which then
			// produces an empty result.
			var variantName = components.FirstOrDefault()?.Repository.CurrentVariant;

			// The sequence is read for the first item and then enumerated again inside Replaced.
			return Replaced(components, variantName);
		}

		/// <summary>
		/// Gets components alternative based on selected variant.
		/// The resulting enumeration has the components of a single variant only as specified.
		/// The result may be a subset of the original collection, ignoring any alternate parts
		/// that are not valid in the provided variant context.
		/// </summary>
		public static IEnumerable<IBomRepositoryComponent> CurrentVariant(
			this IEnumerable<IBomRepositoryComponent> components)
		{
			// An empty sequence or a null current variant makes Variant return the base components
			// unchanged.
			var variantName = components.FirstOrDefault()?.Repository.CurrentVariant;

			// The sequence is enumerated twice, once here for the first item and again inside
			// Variant.
			return Variant(components, variantName);
		}

		/// <summary>
		/// Gets variations of the source set.
		/// </summary>
		public static IEnumerable<IBomRepositoryComponent> AllVariants(this IEnumerable<IBomRepositoryComponent> components)
		{
			// Yields each base component and then its variations, so the output is at least as
			// long as the input.
			foreach (var component in components)
			{
				// The base component always comes first, before any of its variations.
				yield return component;
				// Variations come out in the dictionary's value order, which is not guaranteed to
				// be sorted.
				if (component.HasVariations)
					foreach (var variation in component.Variations.Values)
						yield return variation;
			}
		}
	}
}
