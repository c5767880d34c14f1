/*
 * Change record holding the old and new value of a property, plus a typed list container for such
 * records. Clone with isInverted swaps the two values, so a change from 1 to 2 replayed by undo is
 * reported as 2 to 1; otherwise both values are copied unchanged. The tag defaults to null and is
 * kept by Clone.
 */
using System.Collections.Generic;
using Melnotro.Infrastructure.Commands.Implementation;

namespace Melnotro.Infrastructure.Commands.Messages.Changes
{
    public class PropertyChangeValueInfo<TValue> : PropertyChangeInfo
    {
        public TValue OldValue { get; }

        public TValue NewValue { get; }

        public PropertyChangeValueInfo(TValue oldValue, TValue newValue, OperationTag tag = null)
            : base(tag)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public override PropertyChangeInfo Clone(bool isInverted)
        {
            if (!isInverted)
            {
                return new PropertyChangeValueInfo<TValue>(OldValue, NewValue, Tag);
            }
            else
            {
                return new PropertyChangeValueInfo<TValue>(NewValue, OldValue, Tag);
            }
        }

        public override PropertyChangeInfos CreateInfos() => new PropertyChangeValueInfos<TValue>();
    }

    public class PropertyChangeValueInfos<TValue> : PropertyChangeInfos
    {
        private readonly List<PropertyChangeValueInfo<TValue>> changes = new List<PropertyChangeValueInfo<TValue>>();

        public override IEnumerable<PropertyChangeInfo> Infos => changes;

        public IEnumerable<PropertyChangeValueInfo<TValue>> Changes => changes;

        public void Add(PropertyChangeValueInfo<TValue> info) => changes.Add(info);

        /// <summary>
        /// Throws InvalidCastException if given a record of another kind or another TValue.
        /// </summary>
        public override void Add(PropertyChangeInfo info) => Add((PropertyChangeValueInfo<TValue>)info);
    }
}
