/*
 * A physical connection whose net is a PinPair held both in a field and as a Net-kind item of the
 * container, so the pair's Owner is this connection. It accepts Net items alongside parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Nets;
using Melnotro.Designer.SystemDesign.LogicalObjects.Interfaces;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.PhysicalConnections
{
    public class PinToPinConnection : PhysicalConnection, IContainer<PinPair>
    {
        public PinToPinConnection(int id) : base(id)
        {
        }

        public override PhysicalConnectionType ConnectionType { get { return PhysicalConnectionType.PinToPin; } }

        PinPair pinPair;
        public PinPair PinPair
        {
            get => pinPair;
            set
            {
                if (Equals(pinPair, value))
                    return;
                // Removing the old pair first resets its Owner so it can be attached elsewhere,
                // and a null value just detaches it.
                if (pinPair != null)
                    RemoveItem(pinPair);
                pinPair = value;
                // AddItem throws if the new pair already belongs to another container.
                if (pinPair != null)
                    AddItem(pinPair);
            }
        }

        public override BaseNet Net { get { return PinPair; } }

        protected override bool IsItemKindSupported(LogicalObjectKind kind)
        {
            return base.IsItemKindSupported(kind)
                || kind.InSet(LogicalObjectKind.Net);
        }


        /// <summary>
        /// Adds a pair to the container without setting the PinPair field, so Net does not return
        /// it.
        /// </summary>
        public new void AddItem(PinPair item)
        {
            base.AddItem(item);
        }


        public new void RemoveItem(PinPair item)
        {
            base.RemoveItem(item);
        }

        public new void AddRange(IEnumerable<PinPair> items)
        {
            items.Foreach(AddItem);
        }

        public IEnumerable<PinPair> PinPairs
        {
            get
            {
                // Lists every Net-kind item, including pairs added through AddItem, and casts each
                // one to PinPair.
                return GetItems(LogicalObjectKind.Net).Cast<PinPair>();
            }
        }

        IEnumerable<PinPair> IContainer<PinPair>.Items { get => PinPairs; }

        public override void Assign(BaseLogicalObject source, Func<int> getId)
        {
        }

        protected override BaseLogicalObject CreateClone(int id)
        {
            return new PinToPinConnection(id: id);
        }
    }
}
