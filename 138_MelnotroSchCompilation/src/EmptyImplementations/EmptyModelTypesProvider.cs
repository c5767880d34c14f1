/*
 * A model types provider whose Init does nothing and whose GetModelTypes yields an empty sequence
 * of category and model pairs.
 */
using Melnotro.Sch.Core.InterfaceProviders;
using System.Collections.Generic;

namespace Melnotro.Sch.Compilation.EmptyImplementations
{
	public class EmptyModelTypesProvider : IModelTypesProvider
	{
		public void Init()
		{
		}

		public IEnumerable<(string Category, string Model)> GetModelTypes()
		{
			yield break;
		}
	}
}
