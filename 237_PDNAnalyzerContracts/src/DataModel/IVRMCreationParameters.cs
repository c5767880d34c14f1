/*
 * Get-only bundle of two networks, input and output nets, two ground net and component pairs, and
 * a sense component.
 */
namespace PDNAnalyzer.Contracts.DataModel
{
	public interface IVRMCreationParameters
	{
		INetworkDataModel InNetwork { get; }

		INetworkDataModel OutNetwork { get; }

		INetDataModel InputNet { get; }

		INetDataModel OutputNet { get; }

		INetDataModel GroundNet { get; }

		IComponentDataModel GroundComponent { get; }

		INetDataModel GroundNet2 { get; }

		IComponentDataModel GroundComponent2 { get; }

		IComponentDataModel SenseComponent { get; }
	}
}
