/*
 * Compares schematic parameters by their complex-text properties plus name, visibility, read-only,
 * type and synchronization flags, and pairs parameters by handle or name.
 */
using System.Collections.Generic;

namespace TeldeZa.Sch.Comparer
{
	internal class SchParameterComparer<TObj>(SchComparer schComparer, Contracts.IComparisonContext context) : SchComplexTextComparer<TObj>(schComparer, context) where TObj : Rt_Schematic.ISch_Parameter
	{
		public override void RegisterProperties()
		{
			// The complex-text properties are registered before the parameter-specific ones.
			base.RegisterProperties();

			RegisterProperty("Name", obj => obj.GetState_Name());
			RegisterProperty("ShowName", obj => obj.GetState_ShowName());
			RegisterProperty("ValueIsReadOnly", obj => obj.GetState_ValueIsReadOnly());
			RegisterProperty("ParamType", obj => obj.GetState_ParamType());
			RegisterProperty("AllowDatabaseSynchronize", obj => obj.GetState_AllowDatabaseSynchronize());
			RegisterProperty("AllowLibrarySynchronize", obj => obj.GetState_AllowLibrarySynchronize());
		}

		/// <summary>
		/// Returns two matching keys, with the handle first and the name second, both read from the
		/// object's state.
		/// </summary>
		protected override IEnumerable<Contracts.Matching.MatchingMethodsProvider<TObj>.MatchingMethod> GetMatchingMethods()
		{
			return [
					new(obj => obj.GetState_Handle()),
					new(obj => obj.GetState_Name()),
			];
		}
	}
}
