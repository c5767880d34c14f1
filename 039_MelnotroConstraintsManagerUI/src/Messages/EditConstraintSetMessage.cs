/*
 * Message describing a change to one constraint: the rules added to it and removed from it, plus a
 * KeepAsIs flag. The constructor sets all of them, and get-only properties expose them. It
 * implements IMessage itself rather than deriving from MessageBase.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.UI.Models.Rules;
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.ConstraintsManager.UI.Messages
{
    public class EditConstraintSetMessage : IMessage
    {
        public EditConstraintSetMessage(object sender,
                                        IConstraintData constraint,
                                        bool? keepAsIs,
                                        BaseRule[] addedRules,
                                        BaseRule[] removedRules)
        {
            KeepAsIs = keepAsIs;
            AddedRules = addedRules;
            RemovedRules = removedRules;

            Sender = sender;
            Constraint = constraint;
        }

        public BaseRule[] AddedRules { get; }
        public BaseRule[] RemovedRules { get; }

        public IConstraintData Constraint { get; }

        /// <summary>
        /// Nullable, so receivers must handle a third state besides true and false.
        /// </summary>
        public bool? KeepAsIs { get; }
        public object Sender { get; }
    }
}
