using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using System.Collections.Generic;
using System.Linq;

namespace PDNAnalyzer.Contracts.Helpers
{
    public static class DataModelHelpers
    {
        /// <summary>
        /// Is the Network is a source from the model
        /// </summary>
        public static bool IsSource(this IEnumerable<IComponentPinDataModel> models, INetworkDataModel network) =>
            models.All(componentPinDataModel => componentPinDataModel.IsSource(network));

        /// <summary>
        /// Is the Network is a source from the model
        /// </summary>
        public static bool IsSource(this IComponentPinDataModel model, INetworkDataModel network)
        {
            switch (model)
            {
                // Battery should be always a source.
                case IBatterySourceDataModel _:
                    // A battery counts as a source for any network, including one it is not
                    // connected to.
                    return true;
                // VR check only Out network.
                case IVoltageRegulatorDataModel voltageRegulatorDataModel:
                    // A null OutNetwork yields false instead of throwing.
                    return voltageRegulatorDataModel.OutNetwork?.Equals(network) == true;
            }


            return false;
        }

        /// <summary>
        /// Is the Network is a load from the model
        /// </summary>
        public static bool IsLoad(this IEnumerable<IComponentPinDataModel> models, INetworkDataModel network) =>
            models.All(componentPinDataModel => componentPinDataModel.IsLoad(network));

        /// <summary>
        /// Is the Model is a load from the model
        /// </summary>
        public static bool IsLoad(this IComponentPinDataModel model, INetworkDataModel network)
        {
            switch (model)
            {
                // All system load type is a load.
                case IResistorLoadDataModel _:
                case ICurrentLoadDataModel _:
                    return true;
                // VR check only In network.
                case IVoltageRegulatorDataModel voltageRegulatorDataModel:
                    // Unlike the source check, InNetwork is not null-guarded, so a regulator
                    // without an input network throws.
                    return voltageRegulatorDataModel.InNetwork.Equals(network);
            }

            return false;
        }

        /// <summary>
        /// Is the Models is a VRM from the model
        /// </summary>
        public static bool IsVrm(this IEnumerable<IComponentPinDataModel> models) => 
            models.All(dataModel => dataModel.IsVrm());

        /// <summary>
        /// Is the Model is a VRM
        /// </summary>
        public static bool IsVrm(this IComponentPinDataModel model)
        {
            switch (model.DeviceType)
            {
                case DeviceType.LinearVoltageRegulator:
                case DeviceType.SMPSVoltageRegulator:
                case DeviceType.SMPSSenseVoltageRegulator:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Create list of all network names from network collection.
        /// </summary>
        /// <returns>List of network names.</returns>
        public static IEnumerable<string> GetNetsNames(this IEnumerable<INetworkDataModel> networks) =>
            networks
                .SelectMany(networkDataModel => networkDataModel.PowerNets.Concat(networkDataModel.GroundNets))
                .Select(netDataModel => netDataModel.Name);

        /// <summary>
        /// Create list of the power net names from network collection.
        /// </summary>
        public static IEnumerable<string> GetPowerNetNames(this IEnumerable<INetworkDataModel> networks) =>
            networks
                .SelectMany(networkDataModel => networkDataModel.PowerNets)
                .Select(netDataModel => netDataModel.Name);

        /// <summary>
        /// Determines whether a sequence is <c>null</c> or is empty.
        /// </summary>
        /// <typeparam name="T"> The type of the source elements. </typeparam>
        /// <param name="items"> The <see cref="IEnumerable{T}"/> to check for emptiness. </param>
        /// <returns><c>true</c> if the source sequence is <c>null</c> or is empty; otherwise, <c>false</c>.</returns>
        public static bool IsNullOrEmpty<T>(this IEnumerable<T>? items) =>
            items == null
            || !items.Any();
    }
}
