/*
 * Hosting contract: initialized with a ServerModule, then exposes the product version, the user
 * login and that module.
 */
using DXP;

namespace Melnotro.Designer.Mechatronic.Platform
{
	public interface IPlatformHostingService
	{
		void Initialize(ServerModule module);

		string ProductVersion { get; }
		string UserLogin { get; }
		ServerModule Module { get; }
	}
}
