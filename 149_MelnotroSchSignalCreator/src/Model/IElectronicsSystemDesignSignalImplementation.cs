/*
 * Read-only view of a signal implemented for an electronics system design: id, name info, ESD
 * interface and signal names, pins, objects and schematic files.
 */
using System.Collections.Generic;

namespace Melnotro.Sch.SignalCreator.Model
{
	public interface IElectronicsSystemDesignSignalImplementation
	{
		public Layer3Id Id { get; }

		public SignalFullNameInfo FullNameInfo { get; }

		public string EsdInterfaceName { get; }

		public string EsdSignalName { get; }

		public IEnumerable<PinInfo> Pins { get; }

		public IEnumerable<ObjectInfo> Objects { get; }

		public IEnumerable<string> SchematicsFilePaths { get; }
	}
}
