/*
 * Stores a no-connect's designator and attached wire ids as a connectivity storage object, where
 * the designator is a plain field rather than label text. Both setters turn null into an empty
 * value, so IsConnectedToAnyWire can read Count without a null check.
 */
using System.Collections.Generic;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Objects.Harness
{
    public class SchDataHarnessNoConnectData : SchDataConnectivityStorage, ISchDataHarnessNoConnectData
    {
        private string designator = string.Empty;

        private IReadOnlyList<string> connectedWiresUniqueIds = ListUtils.EmptyStringList;

        /// <inheritdoc />
        public string Designator
        {
            get => designator;

            set => designator = value ?? string.Empty;
        }

        /// <inheritdoc />
        public IReadOnlyList<string> ConnectedWiresUniqueIds
        {
            get => connectedWiresUniqueIds;

            set => connectedWiresUniqueIds = value ?? ListUtils.EmptyStringList;
        }

        /// <inheritdoc />
        public SchDataHarnessNoConnectData(ISch_BasicContainer owner, TObjectId objectId)
            : base(owner, objectId)
        {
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
            if (dataObject is ISchDataHarnessNoConnectData dataHarnessNoConnectData)
            {
                dataHarnessNoConnectData.Designator = Designator;
                // The same wire list reference is handed to the target, not a copy.
                dataHarnessNoConnectData.ConnectedWiresUniqueIds = ConnectedWiresUniqueIds;
            }
        }

        /// <inheritdoc />
        public override void SetDefault(TUnitSystem unit)
        {
            base.SetDefault(unit);
            // Resets to an empty designator with no wires.
            Designator = string.Empty;
            ConnectedWiresUniqueIds = ListUtils.EmptyStringList;
        }
    }
}
