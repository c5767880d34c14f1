/*
 * Undoable command that sets a clearance's overall minimum and pushes the same value into every
 * object-type pair of its matrix. The constructor snapshots each pair's current minimum and builds
 * the target value for each key. Execute and Rollback each set the overall minimum and then apply
 * one of the two snapshots.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Infrastructure.Molecules;
using Melnotro.Data.Dimensional;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Commands.Messages.Changes;

namespace Melnotro.ConstraintsManager.Editing.Commands
{
    public class ClearanceMinimumSetCommand : PropertyChangeCommandBase<ClearanceData, LengthValue>
    {
        private readonly Dictionary<ClearanceKey, LengthValue> oldValues;
        private readonly Dictionary<ClearanceKey, LengthValue> newValues;

        public ClearanceMinimumSetCommand(ClearanceData obj, LengthValue newValue) : base(obj)
        {
            ChangeInfo = new PropertyChangeValueInfo<LengthValue>(obj.Minimum, newValue);

            // Old per-pair minimums are kept individually, so Rollback restores pairs that
            // differed from the overall minimum instead of flattening them to it.
            oldValues = obj.ClearanceByObjectTypeMatrix
                .ToDictionary(x => x.Key, x => x.Value.Minimum);
            newValues = obj.ClearanceByObjectTypeMatrix
                .ToDictionary(x => x.Key, x => newValue);
        }

        public ClearanceData Clearance => Object;

        public override string PropertyName => nameof(ClearanceData.Minimum);
        protected override PropertyChangeValueInfo<LengthValue> ChangeInfo { get; }

        private void ApplyValues(Dictionary<ClearanceKey, LengthValue> values)
        {
            // Only keys captured at construction are written; pairs added to the matrix afterwards
            // are left unchanged.
            foreach (var key in values)
                Clearance.ClearanceByObjectTypeMatrix[key.Key].SetMinimum(key.Value);
        }

        public override void Execute()
        {
            Clearance.Minimum = NewValue;
            ApplyValues(newValues);
        }

        public override void Rollback()
        {
            Clearance.Minimum = OldValue;
            ApplyValues(oldValues);
        }
    }
}
