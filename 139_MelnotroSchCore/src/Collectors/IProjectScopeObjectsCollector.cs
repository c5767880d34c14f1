/*
 * Contract for a project-wide index that registers per-sheet collectors under a text key, with a
 * remove for each add. The overload used, chosen by collector type, decides which index is
 * touched. Port collectors can also be keyed by bus prefix, and power collectors by name mapping.
 */
namespace Melnotro.Sch.Core.Collectors
{
    public interface IProjectScopeObjectsCollector
    {
        #region Net Label Functions
        void AddCollector(string text, NetLabelsCollector collector);
        void RemoveCollector(string text, NetLabelsCollector collector);
        #endregion

        #region Ports Functions
        void AddCollector(string text, PortRelativesBaseCollector collector);
        void RemoveCollector(string text, PortRelativesBaseCollector collector);
        #endregion

        #region Bussed Ports Functions
        /// <summary>
        /// Keys the collector by a bus prefix instead of by an object's text.
        /// </summary>
        void AddCollectorByBusPrefix(string busPrefix, PortRelativesBaseCollector collector);
        void RemoveCollectorByBusPrefix(string busPrefix, PortRelativesBaseCollector collector);
        #endregion

        #region Power Objects Functions
        void AddCollector(string text, PowerObjectsCollector collector);
        void RemoveCollector(string text, PowerObjectsCollector collector);
        void AddCollectorByNameMapping(string nameMapping, PowerObjectsCollector collector);
        void RemoveCollectorByNameMapping(string nameMapping, PowerObjectsCollector collector);
        #endregion

        #region Hidden Pins Functions
        void AddCollector(string text, HiddenPinsCollector collector);
        void RemoveCollector(string text, HiddenPinsCollector collector);
        #endregion
    }
}
