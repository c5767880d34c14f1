/*
 * After the inherited per-object processing, handles files with minor version below 9 by removing,
 * from each bundle sub-line owned by a layout drawing, the listed bundle unique ids that do not
 * resolve to a bundle in that drawing.
 */
using System.Collections.Generic;

using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.DataModel.EngineObjects;

using Rt_Schematic;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.ImportExport.EventHandlers
{
	public class SchHarnessLayoutDrawingV5LoadEventHandler : SchHarnessDocumentV5LoadEventHandler
	{
		public SchHarnessLayoutDrawingV5LoadEventHandler(bool provideStatus)
			: base(provideStatus)
		{
		}

		protected override void ProcessDataObject(ISchDataObject dataObject, int minorVersion, TUnitSystem unitSystem)
		{
			// Returns before the base call as well, so nothing is processed for a null object.
			if (dataObject == null) return;

			base.ProcessDataObject(dataObject, minorVersion, unitSystem);

			if (minorVersion < 9)
			{
				var associatedLine = dataObject as ISchDataHarnessBundleSubLineData;
				if (associatedLine != null)
				{
					var part = associatedLine.GetOwnerContainer() as ISchDataHarnessLayoutDrawing;
					if (part != null)
					{
						// Broken ids are collected first and removed in a second loop, because
						// removing them inside the foreach would change the collection being
						// enumerated.
						List<string> brokenRecords = new List<string>();
						foreach (var uid in associatedLine.BundlesToGoThroughUniqueIds)
						{
							// An id that resolves to an object that is not a bundle counts as
							// broken too, since the as-cast then yields null.
							var bundle = part.GetObjectByUniqueId(uid) as ISchDataHarnessBundle;
							if (bundle == null)
							{
								brokenRecords.Add(uid);
							}
						}
						foreach (var uid in brokenRecords)
						{
							associatedLine.RemoveBundleToGoThroughUniqueId(uid);
						}
					}
				}
			}
		}
	}
}
