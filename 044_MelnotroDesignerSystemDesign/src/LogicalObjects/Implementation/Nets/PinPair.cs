/*
 * A net of at most two pins kept in fixed slots, Pin1 and Pin2, each of which may be null on its
 * own.
 */
using System;
using System.Collections.Generic;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.PhysicalConnections;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Nets
{
    public class PinPair : BaseNet
    {
        public PinPair(int id) : base(id)
        {
        }


        public Pin Pin1 { get; set; }
        public Pin Pin2 { get; set; }


        public override IEnumerable<Pin> Pins
        {
            get
            {
                // Null slots are skipped, so a pair that holds only Pin2 yields one pin.
                if (Pin1 != null)
                    yield return Pin1;
                if (Pin2 != null)
                    yield return Pin2;
            }
        }

        public override int PinCount
        {
            get
            {
                var result = 0;
                if (Pin1 != null)
                    result++;
                if (Pin2 != null)
                    result++;

                return result;
            }
        }

        /// <summary>
        /// Index 0 is Pin1 and index 1 is Pin2, and any other index throws. The setter can
        /// overwrite a slot that AddPin would treat as full.
        /// </summary>
        public Pin this[int index]
        {
            get 
            {
                switch (index)
                {
                    case 0: return Pin1;
                    case 1: return Pin2;
                    default: throw new IndexOutOfRangeException();
                }
            }
            set
            {
                switch (index)
                {
                    case 0: Pin1 = value; return;
                    case 1: Pin2 = value; return;
                    default: throw new IndexOutOfRangeException();
                }
            }
        }

        public override void AddPin(Pin pin)
        {
            // Fills the first empty slot. After Pin1 is removed from (A, B), the next pin goes
            // into slot 0, not after B. A third pin added to a full pair throws OverflowException.
            if (Pin1 == null)
            {
                Pin1 = pin;
                return;
            }
            if (Pin2 == null)
            {
                Pin2 = pin;
                return;
            }
            throw new OverflowException(nameof(AddPin));
        }

        public override void RemovePin(Pin pin)
        {
            // Tries matches from strictest to loosest: same reference, then equal Id, then Equals.
            // Only the first matching slot is cleared, the slots do not shift, and a pin that
            // matches neither slot is ignored. For example, a different object with B's Id clears
            // Pin2 of (A, B).
            if (ReferenceEquals(Pin1, pin))
                Pin1 = null;
            else if (ReferenceEquals(Pin2, pin))
                Pin2 = null;
            else if (Pin1 != null && pin.Id.Equals(Pin1.Id))
                Pin1 = null;
            else if (Pin2 != null && pin.Id.Equals(Pin2.Id))
                Pin2 = null;
            else if (pin.Equals(Pin1))
                Pin1 = null;
            else if (pin.Equals(Pin2))
                Pin2 = null;
        }

        public override bool Contains(Pin pin, bool exact = false)
        {
            // Exact mode compares references, and otherwise the pin's own Equals decides.
            if (exact)
                return ReferenceEquals(Pin1, pin) || ReferenceEquals(Pin2, pin);

            return pin.Equals(Pin1) || pin.Equals(Pin2);
        }

        public override void Assign(BaseLogicalObject source, Func<int> getId)
        {
            base.Assign(source, getId);

            var typedSource = (PinPair)source;

            // Copies the pin references, so both pairs point at the same Pin objects.
            Pin1 = typedSource.Pin1;
            Pin2 = typedSource.Pin2;
        }

        protected override BaseLogicalObject CreateClone(int id)
        {
            return new PinPair(id: id);
        }
    }
}
