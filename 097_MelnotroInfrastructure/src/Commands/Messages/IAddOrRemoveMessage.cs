/*
 * Message about one item being added or removed, tied to its command context.
 */
using Melnotro.Infrastructure.Commands.Types;
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.Infrastructure.Commands.Messages
{
	public interface IAddOrRemoveMessage : IContextMessage, IMessage
	{
		object Item { get; }
		AddOrRemoveOperation Operation { get; }
	}
}
