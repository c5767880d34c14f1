/*
 * Message carrying a two-level map: for each ScopeGroupType, a dictionary that pairs one
 * IScopeGroupData with another. The constructor stores the dictionary reference as given, so the
 * receiver sees the same instance the sender built.
 */
using System.Collections.Generic;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.ConstraintsManager.UI.Messages
{
    public class HierarchyChangedMessage : IMessage
    {
        public HierarchyChangedMessage(object sender, Dictionary<ScopeGroupType, Dictionary<IScopeGroupData, IScopeGroupData>> hierarchyMap)
        {
            Sender = sender;
            HierarchyMap = hierarchyMap;
        }

        public object Sender { get; }

        public Dictionary<ScopeGroupType, Dictionary<IScopeGroupData, IScopeGroupData>> HierarchyMap { get; }
    }
}
