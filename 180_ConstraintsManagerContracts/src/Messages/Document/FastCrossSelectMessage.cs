using System.Collections.Generic;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.Contracts.Messages.Document;

/// <summary>
/// Another editor selected objects: the names it selected (true) or deselected (false), and
/// whether the views clear their selection first.
/// </summary>
public class FastCrossSelectMessage : IMessage
{
    public FastCrossSelectMessage(object sender, IReadOnlyDictionary<string, bool> crossSelectList, bool clearSelected)
    {
        Sender = sender;
        CrossSelectList = crossSelectList ?? new Dictionary<string, bool>();
        ClearSelected = clearSelected;
    }

    public object Sender { get; }

    public IReadOnlyDictionary<string, bool> CrossSelectList { get; }

    public bool ClearSelected { get; }
}
