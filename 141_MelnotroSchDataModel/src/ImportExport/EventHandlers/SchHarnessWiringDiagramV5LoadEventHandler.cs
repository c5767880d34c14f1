/*
 * After the inherited per-object processing, each harness wire in a file with minor version below
 * 5 gets its designator hidden and is flagged to take its name from its wire label.
 */
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.DataModel.EngineObjects;
using Rt_Schematic;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.ImportExport.EventHandlers
{
	public class SchHarnessWiringDiagramV5LoadEventHandler : SchHarnessDocumentV5LoadEventHandler
	{
		public SchHarnessWiringDiagramV5LoadEventHandler(bool provideStatus)
			: base(provideStatus)
		{
		}

		protected override void ProcessDataObject(ISchDataObject dataObject, int minorVersion, TUnitSystem unitSystem)
		{
			if (dataObject == null) return;

			base.ProcessDataObject(dataObject, minorVersion, unitSystem);

			if (minorVersion < 5)
			{
				var wire = dataObject as ISchDataHarnessWire;
				if (wire != null)
				{
					wire.GetDesignator().SetIsHidden(true);
					wire.ShouldSetNameFromWireLabel = true;
				}
			}
		}
	}
}
