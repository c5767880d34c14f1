/*
 * Runs a request and returns a response typed by the caller's generic argument.
 */
namespace Melnotro.Designer.Mechatronic.Platform.Services.Nexar
{
	public interface INexarClient
	{
		NexarResponse<T> RunQuery<T>(NexarRequest request);
	}
}
