/*
 * Represents a power object as a label with an added power style, a cross-sheet connector flag,
 * net-name visibility and an object-definition id. It overrides font updating so that rotation
 * leaves the font ID unchanged. SetDefault selects the bar style and derives net-name visibility
 * from that style; CopyFieldsTo and the copy constructor pass the four added values along.
 */
using Melnotro.Sch.Interfaces.Objects;
using Rt_Schematic;
using System.Linq;
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;
using Melnotro.Sch.DataModel.Preferences;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.Objects
{
    public class SchDataPower : SchDataLabel, ISchDataPower, ISchDataObjectDefinitionContainer
    {
        private bool isCrossSheetConnector;

        private bool showNetName;

        private TPowerObjectStyle style;

        public string ObjectDefinitionId { get; set; }

        public SchDataPower(ISch_BasicContainer owner, TObjectId objectId) : base(owner, objectId)
        {
        }

        /// <summary>
        /// Copies the added fields directly after the label copy constructor has copied the
        /// inherited state.
        /// </summary>
        public SchDataPower(SchDataPower dataPower) : base(dataPower)
        {
            isCrossSheetConnector = dataPower.isCrossSheetConnector;
            showNetName = dataPower.showNetName;
            style = dataPower.style;
            ObjectDefinitionId = dataPower.ObjectDefinitionId;
        }

        public bool GetIsCrossSheetConnector() => isCrossSheetConnector;

        public bool GetShowNetName() => showNetName;

        public TPowerObjectStyle GetStyle() => style;

        public void SetIsCrossSheetConnector(bool argValue)
        {
            isCrossSheetConnector = argValue;
        }

        public void SetShowNetName(bool argValue)
        {
            showNetName = argValue;
        }

        public void SetStyle(TPowerObjectStyle argValue)
        {
            style = argValue;
        }

        /// <summary>
        /// Empty on purpose within this class: the base behaviour is skipped, so displaying the
        /// object rotated never changes its font ID.
        /// </summary>
        public override void UpdateFontIDFromOrientation(bool argDisplayAsRotated)
        {
        }

        public override void CopyFieldsTo(ISchDataObject argDataObject)
        {
            base.CopyFieldsTo(argDataObject);

            var dataPower = argDataObject as ISchDataPower;
            if (dataPower == null)
            {
                return;
            }

            dataPower.SetStyle(style);
            dataPower.SetIsCrossSheetConnector(isCrossSheetConnector);
            dataPower.SetShowNetName(showNetName);
            dataPower.ObjectDefinitionId = ObjectDefinitionId;
        }

        public override void SetDefault(TUnitSystem argUnit)
        {
            base.SetDefault(argUnit);

            style = TPowerObjectStyle.ePowerBar;
            isCrossSheetConnector = false;
            // The net name is shown unless the style just chosen is in the ground style set.
            // SetStyle does not repeat this check, so later style changes leave showNetName as it
            // is.
            showNetName = !Rt_Schematic.Consts.cGroundTypeSet.Contains(style);
            ObjectDefinitionId = null;

            SetColor(SchDataColorPreferences.Instance.GetPower());
        }
    }
}
