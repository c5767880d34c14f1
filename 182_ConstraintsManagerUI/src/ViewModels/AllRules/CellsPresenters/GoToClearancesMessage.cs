/*
 * Message with no data and a null Sender; only its type means anything.
 */
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.AllRules.CellsPresenters
{
    internal class GoToClearancesMessage : IMessage
    {
        public object Sender => null;
    }
}
