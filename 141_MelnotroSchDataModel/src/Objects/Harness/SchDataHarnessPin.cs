/*
 * Extends a schematic pin with the ids of the harness wires attached to it and a map of cavity
 * components keyed by part type. The wire list is never null because its setter replaces null with
 * an empty list.
 */
using System.Collections.Generic;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Objects.Harness
{
    public class SchDataHarnessPin : SchDataPin, ISchDataHarnessPin, ISchDataHarnessCavitiesOwner
    {
        private IReadOnlyList<string> connectedWiresUniqueIds = ListUtils.EmptyStringList;

        /// <inheritdoc />
        public Dictionary<THarnessCavityPartType, List<ISchDataHarnessComponent>> Cavities { get; }

        /// <inheritdoc />
        public IReadOnlyList<string> ConnectedWiresUniqueIds
        {
            get => connectedWiresUniqueIds;

            set => connectedWiresUniqueIds = value ?? ListUtils.EmptyStringList;
        }

        /// <inheritdoc />
        public SchDataHarnessPin(ISch_BasicContainer owner, TObjectId objectId)
            : base(owner, objectId)
        {
            // Cavities is created once here; CopyFieldsTo doesn't copy it and SetDefault doesn't
            // clear it, so it stays with this instance.
            Cavities = new Dictionary<THarnessCavityPartType, List<ISchDataHarnessComponent>>();
        }

        /// <inheritdoc />
        public bool IsConnectedToAnyWire()
        {
            return ConnectedWiresUniqueIds.Count > 0;
        }

        /// <inheritdoc />
        public override void CopyFieldsTo(RT_SchDataModel.ISchDataObject dataObject)
        {
            base.CopyFieldsTo(dataObject);
            if (dataObject is ISchDataHarnessPin dataHarnessPin)
            {
                // The target gets the same list reference, not a copy.
                dataHarnessPin.ConnectedWiresUniqueIds = ConnectedWiresUniqueIds;
            }
        }

        /// <inheritdoc />
        public override void SetDefault(TUnitSystem unit)
        {
            base.SetDefault(unit);
            ConnectedWiresUniqueIds = ListUtils.EmptyStringList;
        }
    }
}
