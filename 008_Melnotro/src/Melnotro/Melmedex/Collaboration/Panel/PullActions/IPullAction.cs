/*
 * Declares a named pull action that returns a PullChangesViewModel and exposes settable message
 * view models.
 */
using System.Collections.Generic;
using Melnotro.Melmedex.Collaboration.Panel.ViewModels;

namespace Melnotro.Melmedex.Collaboration.Panel.PullActions;

public interface IPullAction
{
    string Name { get; }
    PullChangesViewModel Pull();
    IEnumerable<MessageViewModel> MessageViewModels { get; set; }
}
