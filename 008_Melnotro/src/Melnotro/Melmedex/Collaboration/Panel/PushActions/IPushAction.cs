/*
 * Declares a push of PushData for one document kind, returning notification messages.
 */
using System.Collections.Generic;
using Melnotro.Designer.Mechatronic.Contracts;

namespace Melnotro.Melmedex.Collaboration.Panel.PushActions;

internal interface IPushAction
{
    string DocumentKind { get; }
    IEnumerable<NotificationMessage> Push(PushData pushData);
}
