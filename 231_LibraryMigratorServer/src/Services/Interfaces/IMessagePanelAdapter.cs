/*
 * Declares clearing the message panel and filling it with violation messages.
 */
using System.Collections.Generic;

namespace LibraryMigrator.Server.Services.Interfaces;

public interface IMessagePanelAdapter
{
    void Clear();
    void ShowMessages(IEnumerable<ViolationMessageDto> messages);
}
