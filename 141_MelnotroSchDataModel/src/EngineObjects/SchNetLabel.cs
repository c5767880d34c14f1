/*
 * Specialises a label as a net label. A new label gets default text, hyperlinks are refused and
 * dragging wires is allowed. Its size is measured from the rendered display string, with the
 * superscript width added when the superscript preference calls for it. Mirroring moves only the
 * location.
 */
using SCHInterfaces;
using rt_basic;
using System;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.Interfaces.Objects;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    public class SchNetLabel : SchLabel, ISch_NetLabel
    {
        protected SchNetLabel(SchDataNetLabel dataObject) : base(dataObject) { }

        public static SchNetLabel Create(SchDataNetLabel dataObject)
        {
            var result = new SchNetLabel(dataObject);
            result.Init();
            return result;
        }

        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            return Create(dataObject as SchDataNetLabel);
        }

        // method
        public override TObjectId GetState_ObjectId() => TObjectId.eNetLabel;

        public override void SetState_Default(TUnitSystem unit, bool isNewObject, bool byDataObject)
        {
            base.SetState_Default(unit, isNewObject, byDataObject);

            // The default text is set only for labels not built from an existing record.
            if (!byDataObject)
            {
                SetState_Text("NetLabel1");
            }
        }

        protected override bool CanHyperlink() => false;

        // method
        public override bool CanDragWires() => true;


        // method
        public void SetState_xSizeySize(TSuperscriptMode superscriptMode)
        {
            var position = GetState_Location();
            var labelString = GetState_DisplayString();
            // Backslashes are removed before measuring, so they add no width.
            labelString = labelString.Replace("\\", string.Empty);
            var bounds = IoCProvider.Resolve<IStringSizeCalculator>().GetStringBounds(position, labelString, GetState_FontId());
            // Absolute differences give a positive size whichever way the bounds are ordered.
            SetState_XSize(Math.Abs(bounds.Right - bounds.Left));
            SetState_YSize(Math.Abs(bounds.Top - bounds.Bottom));

            var superscriptString = GetState_SuperscriptString();
            // An empty superscript leaves the size taken from the label alone.
            if (superscriptString.Length == 0)
            {
                return;
            }
            else if (superscriptMode == TSuperscriptMode.eAlwaysDisplaySuperscript || (superscriptMode == TSuperscriptMode.eDisplaySuperscriptIfDifferent && !labelString.Equals(superscriptString)))
            {
                superscriptString = superscriptString.Replace("\\", string.Empty);
                bounds = IoCProvider.Resolve<IStringSizeCalculator>().GetStringBounds(position, superscriptString, GetState_SuperscriptFontId());
                // Only the X size grows, by the constant 200000 plus the measured superscript
                // width; the Y size stays at the label height.
                SetState_XSize(GetState_XSize() + 200000 + Math.Abs(bounds.Right - bounds.Left));
            }
        }

        // method
        public override void SetState_xSizeySize()
        {
            // The mode comes from the net label superscript preference.
            SetState_xSizeySize(Preferences.Preferences.Instance.Get_SuperscriptNetLabel());
        }

        public override void Mirror(TLocation axisLocation)
        {
            // The base Mirror is not called; only the location is reflected across the axis.
            TLocation location = GetState_Location();
            location = EngineObjects.Utils.GeometryUtils.MirrorCoords(axisLocation, location);
            SetState_Location(location);
        }
    }
}
