/*
 * Abstract base for harness sheet documents that fills in harness-specific sheet defaults and a
 * length unit. SetDefault runs the base first and then sets the border, custom sheet size, zones,
 * template, title block, orientation, font, style and colors, so these values replace any the base
 * set for the same properties. The custom size and margin are looked up per unit system, while the
 * sheet style and length unit come from the shared preferences instance at the time of the call.
 */
using RT_SchDataModel;
using Rt_Schematic;

using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.DataModel.Objects.Harness
{
    public abstract class SchDataHarnessDocument : SchDataDocument, ISchDataHarnessDocument
    {
        public THarnessLengthUnit LengthUnit { get; set; }

        protected SchDataHarnessDocument(ISch_BasicContainer owner, TObjectId objectId): base(owner, objectId)
        {
        }

        public override void SetDefault(TUnitSystem unit)
        {
            base.SetDefault(unit);

            SetDocumentBorderStyle(TSheetDocumentBorderStyle.BS_RECT);
            SetUseCustomSheet(false);
            SetCustomX(Rt_Schematic.Consts.cDefaultCustomSizeX_Sheet[unit]);
            SetCustomY(Rt_Schematic.Consts.cDefaultCustomSizeY_Sheet[unit]);
            // The custom sheet has six zones across and four down.
            SetCustomXZones(6);
            SetCustomYZones(4);
            SetCustomMarginWidth(Rt_Schematic.Consts.cDefaultCustomMarginWidth[unit]);

            SetShowTemplateGraphics(false);
            SetTemplateFileName(string.Empty);
            SetBorderOn(true);
            SetReferenceZonesOn(true);
            SetTitleBlockOn(true);
            SetWorkspaceOrientation(TSheetOrientation.eLandscape);
            SetSystemFont(1);

            SetSheetStyle(Preferences.Preferences.Instance.Get_DefaultHarnessSheetStyle());
            SetColor(2105376);
            SetAreaColor(16441330);

            LengthUnit = Preferences.Preferences.Instance.Get_HarnessLengthUnit();
        }

        public override void CopyFieldsTo(ISchDataObject dataObject)
        {
            base.CopyFieldsTo(dataObject);

            // A target that is not a harness document gets only the base fields.
            if (!(dataObject is ISchDataHarnessDocument harnessDocument))
            {
                return;
            }

            harnessDocument.LengthUnit = LengthUnit;
        }
    }
}
