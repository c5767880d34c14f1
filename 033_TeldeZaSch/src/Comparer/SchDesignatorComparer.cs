/*
 * Compares designators using only the inherited parameter registrations; the override adds no
 * properties of its own.
 */
using TeldeZa.Contracts;
using Rt_Schematic;
using System.Collections.Generic;

namespace TeldeZa.Sch.Comparer
{
	class SchDesignatorComparer : SchParameterComparer<ISch_Designator>
	{
		public SchDesignatorComparer(SchComparer schComparer, IComparisonContext context)
			: base(schComparer, context)
		{

		}

		public override void RegisterProperties()
		{
			base.RegisterProperties();
		}
	}
}
