/*
 * Compares cross-sheet connectors by the inherited power-object properties, plus the connector
 * style, which is registered after the inherited ones.
 */
using TeldeZa.Contracts;
using Rt_Schematic;
using System.Collections.Generic;

namespace TeldeZa.Sch.Comparer
{
	class SchCrossSheetConnectorComparer : SchPowerObjectComparer<ISch_CrossSheetConnector>
	{
		public SchCrossSheetConnectorComparer(SchComparer schComparer, IComparisonContext context)
			: base(schComparer, context)
		{

		}

		public override void RegisterProperties()
		{
			base.RegisterProperties();

			RegisterProperty("CrossSheetStyle", obj => obj.GetCrossSheetConnectorStyle());
		}
	}
}
