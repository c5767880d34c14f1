/*
 * Adds a line width to the rectangular group for an entry container. SetDefault runs the group
 * defaults and then replaces the group size with the sheet-symbol default size and the border and
 * fill colours with the entry-container colours. CopyFieldsTo adds the line width after the group
 * copy.
 */
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.Interfaces.Objects;
using Rt_Schematic;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.Objects
{
    public class SchDataRectangularEntryContainer : SchDataRectangularGroup, ISchDataRectangularEntryContainer
    {
        private TSize lineWidth;

        public SchDataRectangularEntryContainer(ISch_BasicContainer owner, TObjectId objectId) : base(owner, objectId)
        {
        }

        public TSize GetLineWidth() => lineWidth;

        public void SetLineWidth(TSize argValue)
        {
            lineWidth = argValue;
        }

        public override void CopyFieldsTo(ISchDataObject argDataObject)
        {
            base.CopyFieldsTo(argDataObject);

            var container = argDataObject as ISchDataRectangularEntryContainer;
            if (container == null)
            {
                return;
            }

            container.SetLineWidth(lineWidth);
        }

        /// <summary>
        /// The base sets the rectangular group's default size first; the SetXSize and SetYSize
        /// calls below overwrite it, so this ordering is required.
        /// </summary>
        public override void SetDefault(TUnitSystem argUnit)
        {
            base.SetDefault(argUnit);

            lineWidth = TSize.eZeroSize;
            SetXSize(Rt_Schematic.Consts.cDefaultSheetSymbolXSize[argUnit]);
            SetYSize(Rt_Schematic.Consts.cDefaultSheetSymbolYSize[argUnit]);

            SetColor(SchDataColorPreferences.Instance.GetEntryContainerBorder());
            SetAreaColor(SchDataColorPreferences.Instance.GetEntryContainerFill());
        }
    }
}
