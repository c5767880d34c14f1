/*
 * Two component-info variants, one for source libraries and one for simulation models, that differ
 * from LocalComponentInfo only in which parameters they show.
 */
using RT_IntegratedLibrary;
using System;
using System.Collections.Generic;

namespace Melnotro.Edp.ComponentSearch.ClientWrapper
{
	internal class SourceComponentInfo : LocalComponentInfo
	{
		public SourceComponentInfo(LibraryRelatedDetails libraryDetails, ILibraryComponentData component) : base(libraryDetails, component)
		{
		}

		/// <summary>
		/// Copies each parameter whose key is not in PrivatParamsIntegratedLib into a
		/// case-insensitive dictionary. When two keys differ only in case, such as "Value" and
		/// "VALUE", the later pair overwrites the earlier one instead of throwing.
		/// </summary>
		protected override IDictionary<string, string> GetDisplayedParametersByNameMap(IEnumerable<KeyValuePair<string, string>> parameters)
		{
			Dictionary<string, string> dictFiltered = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

			foreach (var pair in parameters)
			{
				if (!PrivatParamsIntegratedLib.Contains(pair.Key))
				{
					dictFiltered[pair.Key] = pair.Value;
				}
			}

			return dictFiltered;
		}
	}

	internal class SimulationComponentInfo : LocalComponentInfo
	{
		public SimulationComponentInfo(LibraryRelatedDetails libraryDetails, ILibraryComponentData component) : base(libraryDetails, component)
		{
		}

		/// <summary>
		/// Filters the same way SourceComponentInfo does.
		/// </summary>
		protected override IDictionary<string, string> GetDisplayedParametersByNameMap(IEnumerable<KeyValuePair<string, string>> parameters)
		{
			Dictionary<string, string> dictFiltered = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

			foreach (var pair in parameters)
			{
				if (!PrivatParamsIntegratedLib.Contains(pair.Key))
				{
					dictFiltered[pair.Key] = pair.Value;
				}
			}

			return dictFiltered;
		}
	}
}
