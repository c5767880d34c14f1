/*
 * Implements the project-scope collector interface with methods that do nothing. Per-schematic
 * collectors can therefore be given a project collector that records no registrations. Every add
 * and remove overload, whether keyed by text, bus prefix or name mapping, ignores its arguments
 * and returns at once.
 */
namespace Melnotro.Sch.Core.Collectors
{
	internal class EmptyProjectScopeObjectsCollector : IProjectScopeObjectsCollector
	{
		public void AddCollector(string text, NetLabelsCollector collector)
		{
		}

		public void RemoveCollector(string text, NetLabelsCollector collector)
		{
		}

		public void AddCollector(string text, PortRelativesBaseCollector collector)
		{
		}

		public void RemoveCollector(string text, PortRelativesBaseCollector collector)
		{
		}

		public void AddCollectorByBusPrefix(string busPrefix, PortRelativesBaseCollector collector)
		{
		}

		public void RemoveCollectorByBusPrefix(string busPrefix, PortRelativesBaseCollector collector)
		{
		}

		public void AddCollector(string text, PowerObjectsCollector collector)
		{
		}

		public void RemoveCollector(string text, PowerObjectsCollector collector)
		{
		}

		public void AddCollectorByNameMapping(string nameMapping, PowerObjectsCollector collector)
		{
		}

		public void RemoveCollectorByNameMapping(string nameMapping, PowerObjectsCollector collector)
		{
		}

		public void AddCollector(string text, HiddenPinsCollector collector)
		{
		}

		public void RemoveCollector(string text, HiddenPinsCollector collector)
		{
		}
	}
}
