/*
 * Flattens collections of network models into single sequences of their power nets, ground nets or
 * component pins using SelectMany, and checks whether any pin is a battery source. The returned
 * sequences are lazy, so the networks are read again each time a result is enumerated.
 */
using PDNAnalyzer.Contracts.DataModel;

namespace PDNAnalyzer.Contracts.Extensions
{
    public static class NetworkDataModelExtensions
    {
        /// <summary>
        ///     Sources can be placed in non-power nets (networks connection that contains both source and sink)
        /// </summary>
        public static IEnumerable<INetDataModel> GetPowerNets(
            this IEnumerable<INetworkDataModel> networkDataModels)
        {
            return networkDataModels.SelectMany(networkDataModel => networkDataModel.PowerNets);
        }

        public static IEnumerable<INetDataModel> GetGroundNets(
            this IEnumerable<INetworkDataModel> networkDataModels)
        {
            return networkDataModels.SelectMany(networkDataModel => networkDataModel.GroundNets);
        }

        public static IEnumerable<IComponentPinDataModel> GetComponentPins(
            this IEnumerable<INetworkDataModel> networkDataModels)
        {
            return networkDataModels.SelectMany(networkDataModel => networkDataModel.ComponentPins);
        }

        /// <summary>
        /// OfType keeps only the pins of type T and skips nulls.
        /// </summary>
        public static IEnumerable<T> GetComponentPins<T>(this IEnumerable<INetworkDataModel> networkDataModels)
        {
            return networkDataModels.SelectMany(networkDataModel =>
                networkDataModel.ComponentPins.OfType<T>());
        }

        public static bool HasAnySourcesInNetworks(
            this IEnumerable<INetworkDataModel> networks)
        {
            // Any stops at the first IBatterySourceDataModel pin, and an empty input returns
            // false.
            var componentPinDataModels = GetComponentPins(networks);
            return componentPinDataModels.Any(componentPinDataModel =>
                componentPinDataModel is IBatterySourceDataModel);
        }
    }
}
