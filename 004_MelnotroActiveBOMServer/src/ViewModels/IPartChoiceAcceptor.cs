using System.Collections.Generic;
using Melnotro.ActiveBOM.Catalog;

namespace Melnotro.ActiveBOM.Server.ViewModels
{
    /// <summary>
    /// What a supplier row hands its user's choices to (a BOM line): the priorities it may give a
    /// part choice, a choice's priority, and pinning or prioritizing a choice.
    /// </summary>
    public interface IPartChoiceAcceptor
    {
        IEnumerable<uint> AvalablePriorities { get; }

        uint GetChoiceProprity(IActiveBomPartChoice partChoice);

        void AssignChoice(IActiveBomPartChoice partChoice, uint priority, bool pinned);

        void SetPinned(IActiveBomPartChoice partChoice, bool pinned);
    }
}
