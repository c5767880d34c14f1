/*
 * For each component handed over by the V5 base class, adds a configurator name if needed, and
 * also applies default parameter offsets when the file's minor version is 0 or lower.
 */
using SCHInterfaces;

using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.DataModel.EngineObjects;

using Rt_Schematic;

namespace Melnotro.Sch.DataModel.ImportExport.EventHandlers
{
	internal class SchLibraryV5LoadEventHandler : SchDocumentV5LoadEventHandler
	{
		public SchLibraryV5LoadEventHandler(bool provideStatus)
		: base(provideStatus)
		{
		}

		protected override void ProcessComponent(SchContainedObject containedObject, int minorVersion)
		{
			ISchComponent schComponent = containedObject as ISchComponent;

			if (schComponent != null)
			{
				schComponent.AddConfiguratorNameIfNecessary();

				if (minorVersion < 1)
				{
					schComponent.OffsetParameters_Default();
				}
			}
		}
	}
}
