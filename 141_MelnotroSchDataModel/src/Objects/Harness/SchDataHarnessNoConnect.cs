/*
 * Holds a harness no-connect marker as a label whose text is its designator, with a symbol style,
 * a show-name flag and the ids of wires attached to it. Null assigned to the designator or to the
 * wire list becomes an empty value, so readers never get null.
 */
using System.Collections.Generic;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Objects.Harness
{
    public class SchDataHarnessNoConnect : SchDataLabel, ISchDataHarnessNoConnect
    {
        private IReadOnlyList<string> connectedWiresUniqueIds = ListUtils.EmptyStringList;

        /// <inheritdoc />
        public string Designator
        {
            get => GetText();

            set => SetText(value ?? string.Empty);
        }

        /// <inheritdoc />
        public TNoERCSymbol Style { get; set; }

        /// <inheritdoc />
        public bool ShowName { get; set; }

        /// <inheritdoc />
        public IReadOnlyList<string> ConnectedWiresUniqueIds
        {
            get => connectedWiresUniqueIds;

            set => connectedWiresUniqueIds = value ?? ListUtils.EmptyStringList;
        }

        /// <inheritdoc />
        public SchDataHarnessNoConnect(ISch_BasicContainer owner, TObjectId objectId)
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
            if (dataObject is ISchDataHarnessNoConnect dataHarnessNoConnect)
            {
                dataHarnessNoConnect.Style = Style;
                dataHarnessNoConnect.ShowName = ShowName;
                // The wire list reference is assigned as is, so source and target share one list
                // instance.
                dataHarnessNoConnect.ConnectedWiresUniqueIds = ConnectedWiresUniqueIds;
            }
        }

        /// <inheritdoc />
        public override void SetDefault(TUnitSystem unit)
        {
            base.SetDefault(unit);
            // A default no-connect shows the text Nc1 with a cross-ball symbol and its name, and
            // has no wires.
            SetText("Nc1");
            Style = TNoERCSymbol.eCrossBall;
            ShowName = true;
            ConnectedWiresUniqueIds = ListUtils.EmptyStringList;
        }
    }
}
