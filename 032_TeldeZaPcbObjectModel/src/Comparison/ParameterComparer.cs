/*
 * Compares component parameters by name. The name serves as the handle, the name and the only
 * matching method, so two parameters pair up only when their names are equal, and then their
 * single "Value" property is compared. Display text is the parameter's own ToString.
 */
using System.Collections.Generic;
using TeldeZa.Contracts.Matching;
using TeldeZa.PcbObjectModel.Context;
using TeldeZa.Contracts.Implementation;
using RT_Comparison.Interfaces;

namespace TeldeZa.PcbObjectModel.Comparison
{
	// ReSharper disable once UnusedTypeParameter
	/// <summary>
	/// Сравнение параметров примитива
	/// </summary>
	/// <typeparam name="TObj"></typeparam>
	internal class ParameterComparer<TObj> : ObjectComparer<TObj> where TObj : ComponentParameter
	{
		public ParameterComparer(Comparer comparer, IPcbObjectModelContext context, bool registerProperties = true)
		  : base(comparer, context, registerProperties)
		{
		}

		protected override string GetDisplayText(TObj obj)
		{
			return obj.ToString();
		}

		protected override string GetHandle(TObj obj)
		{
			return obj.Name;
		}

		protected override string GetName(TObj obj)
		{
			return obj.Name;
		}

		protected override string GetKind(TObj obj)
		{
			return "Parameter";
		}

		public override void RegisterProperties()
		{
			base.RegisterProperties();

			// No type argument is given here, so the property type is inferred from the Value
			// lambda.
			RegisterProperty("Value", (obj => obj.Value));
		}

		protected override IEnumerable<MatchingMethodsProvider<TObj>.MatchingMethod> GetMatchingMethods()
		{
			return new MatchingMethodsProvider<TObj>.MatchingMethod[]
			{
				GetHandle
			};
		}
	}
}
