/*
 * Converts ME coordinates, rotations, delays and voltages into AD values or unit-labelled text. It
 * also holds static state shared across the import: a coordinate offset, the display unit, a
 * status handler, and a log section with a message buffer. Point conversions add OffsetX and
 * OffsetY before scaling, while single-value conversions do not, so the offsets apply to positions
 * but not to lengths. Text output follows the unit chosen by SetDisplayUnits, which is mils until
 * it is called. AddLogMessage buffers messages between BeginLogSection and EndLogSection, and
 * EndLogSection writes them into a new subsection of the current log section.
 */
using Melnotro.Importers.Common.Utils;
using RT_PCB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Importers.Expedition
{
    public static class TranslateUtils
    {
        /* enum indication of display unit*/
        public enum TMEDisplayUnits
        {
            eMEInches,
            eMEMillimeters,
            eMEMicrons,
            eMEThousandths
        }
        public const int TMEDisplayUnits_First = (int)TMEDisplayUnits.eMEMillimeters;
        public const int TMEDisplayUnits_Last = (int)TMEDisplayUnits.eMEMicrons;

        /// <summary>
        /// These constants agree with each other: 1 mm is 1000000 units, so one unit is one
        /// nanometre. Likewise 1 um is 1000 units, 1 mil (25.4 um) is 25400 units, and 1 inch (1000
        /// mil) is 25400000 units.
        /// </summary>
        public const Int16 cMEUnitsPerMil = 25400; //MEUnits per 1mil
        public const Int32 cMEUnitsPerMM = 1000000; //MEUnits per 1 mm
        public const Int16 cMEUnitsPerUM = 1000; //MEUnits per 1 um
        public const Int32 cMEUnitsPerInch = 25400000; //MEUnits per inches
        /// <summary>
        /// Only MECoordPointToAD and MECoordPointToDisplayUnit add these offsets. They are zero by
        /// default, so points pass through unshifted until a caller sets them.
        /// </summary>
        public static int OffsetX;
        public static int OffsetY;
        /// <summary>
        /// Starts as eMEThousandths, so display text comes out in mils until SetDisplayUnits is
        /// called.
        /// </summary>
        private static TranslateUtils.TMEDisplayUnits mEDisplayUnits = TranslateUtils.TMEDisplayUnits.eMEThousandths;
        private static MEStatusHandler.TMEStatusHandler gv_handler;

        /// <summary>
        /// Divides by 25400 (ME units per mil) and multiplies by 10000, so one mil becomes 10000 AD
        /// units; for example, 12700 ME units is half a mil and gives 5000. Math.Round uses
        /// banker's rounding, so exact halves go to the even integer. No offset is applied here.
        /// </summary>
        public static int MECoordToAD(int mECoord)
        {
            return (int) (long) Math.Round((double) mECoord / 25400.0 * 10000.0);
        }

        public static void MECoordPointToAD(
          int mECoordX,
          int mECoordY,
          ref int aDCoordX,
          ref int aDCoordY)
        {
            // The sum is formed in 64 bits, so a coordinate near int.MaxValue plus a positive
            // offset does not wrap before the scale-down. For example, x 25400 with OffsetX 25400
            // gives 50800, which converts to AD 20000.
            long shiftedX = (long)mECoordX + OffsetX;
            long shiftedY = (long)mECoordY + OffsetY;
            aDCoordX = TranslateUtils.MECoordInt64ToAD(shiftedX);
            aDCoordY = TranslateUtils.MECoordInt64ToAD(shiftedY);
        }

        public static double MERotationToAD(int mERotation)
        {
            // Scales by 1/10000, so 900000 gives 90.0 and -450000 gives -45.0. Zero returns 0.0
            // directly.
            return mERotation == 0 ? 0.0 : mERotation * 0.0001;
        }

        public static string MEDoubleToStr(double value)
        {
            // Uses the same StrW arguments and the same trimming as MECoordToInch, but appends no
            // unit suffix.
            return Common.Utils.CommonUtils.StrW(value, 1, 4).TrimZeroes();
        }

        public static void SetDisplayUnits(TranslateUtils.TMEDisplayUnits displayUnit)
        {
            TranslateUtils.mEDisplayUnits = displayUnit;
        }

        /// <summary>
        /// Formats a single value without the offset. For an enum value outside the four cases, the
        /// result stays empty. With the default unit, 254000 ME units comes out as 10 mil.
        /// </summary>
        public static string MECoordToDisplayUnit(int mECoord)
        {
            string displayText = "";
            switch (TranslateUtils.mEDisplayUnits)
            {
                case TranslateUtils.TMEDisplayUnits.eMEInches:
                    displayText = TranslateUtils.MECoordToInch(mECoord);
                    break;
                case TranslateUtils.TMEDisplayUnits.eMEMillimeters:
                    displayText = TranslateUtils.MECoordToMM(mECoord);
                    break;
                case TranslateUtils.TMEDisplayUnits.eMEMicrons:
                    displayText = TranslateUtils.MECoordToUM(mECoord);
                    break;
                case TranslateUtils.TMEDisplayUnits.eMEThousandths:
                    displayText = TranslateUtils.MECoordToMil(mECoord);
                    break;
            }
            return displayText;
        }

        public static void MECoordPointToDisplayUnit(
          int mECoordX,
          int mECoordY,
          ref string mECoordXStr,
          ref string mECoordYStr)
        {
            // Both outputs are reset first, so an unmatched unit leaves empty strings rather than
            // the caller's previous text.
            mECoordXStr = "";
            mECoordYStr = "";
            switch (TranslateUtils.mEDisplayUnits)
            {
                case TranslateUtils.TMEDisplayUnits.eMEInches:
                    mECoordXStr = TranslateUtils.MECoordToInch(mECoordX + TranslateUtils.OffsetX);
                    mECoordYStr = TranslateUtils.MECoordToInch(mECoordY + TranslateUtils.OffsetY);
                    break;
                case TranslateUtils.TMEDisplayUnits.eMEMillimeters:
                    mECoordXStr = TranslateUtils.MECoordToMM(mECoordX + TranslateUtils.OffsetX);
                    mECoordYStr = TranslateUtils.MECoordToMM(mECoordY + TranslateUtils.OffsetY);
                    break;
                case TranslateUtils.TMEDisplayUnits.eMEMicrons:
                    mECoordXStr = TranslateUtils.MECoordToUM(mECoordX + TranslateUtils.OffsetX);
                    mECoordYStr = TranslateUtils.MECoordToUM(mECoordY + TranslateUtils.OffsetY);
                    break;
                case TranslateUtils.TMEDisplayUnits.eMEThousandths:
                    mECoordXStr = TranslateUtils.MECoordToMil(mECoordX + TranslateUtils.OffsetX);
                    mECoordYStr = TranslateUtils.MECoordToMil(mECoordY + TranslateUtils.OffsetY);
                    break;
            }
        }
        /// <summary>
        /// Get coordinate a in inch, eg. "123in", but in the unit of MECoord
        /// </summary>
        public static string MECoordToInch(int mECoord)
        {
            // Divides by 25400000, so 12700000 ME units is 0.5 inch. This passes 4 to StrW where
            // the metric and mil formatters pass 3, and the text is trimmed by TrimZeroes before
            // the suffix is added.
            string formatted = Common.Utils.CommonUtils.StrW((double)mECoord / cMEUnitsPerInch, 1, 4);

            return formatted.TrimZeroes() + "in";
        }

        /// <summary>
        /// Get coordinate a in mm, eg. "123.234mm", but in the unit of MECoord
        /// </summary>
        public static string MECoordToMM(int mECoord)
        {
            // At 1000000 ME units per mm, 1500000 gives 1.5 before the mm suffix.
            string formatted = Common.Utils.CommonUtils.StrW((double)mECoord / cMEUnitsPerMM, 1, 3);

            return formatted.TrimZeroes() + "mm";
        }

        /// <summary>
        /// Get coordinate a in um, eg. "123.234um", but in the unit of MECoord
        /// </summary>
        public static string MECoordToUM(int mECoord)
        {
            // At 1000 ME units per um, 2500 gives 2.5 before the suffix.
            string formatted = Common.Utils.CommonUtils.StrW((double)mECoord / cMEUnitsPerUM, 1, 3);

            return formatted.TrimZeroes() + "um";
        }

        /// <summary>
        /// Get coordinate value in mil, eg. "123.234mil", but in the unit of MECoord
        /// </summary>
        public static string MECoordToMil(int mECoord)
        {
            // At 25400 ME units per mil, 38100 gives 1.5 before the suffix.
            string formatted = Common.Utils.CommonUtils.StrW((double)mECoord / cMEUnitsPerMil, 1, 3);

            return formatted.TrimZeroes() + "mil";
        }

        /// <summary>
        /// Get delay value in ns, eg. "123.234ns", but in second
        /// </summary>
        public static string MEDelayToNS(double delay)
        {
            // The delay is in seconds, and multiplying by 1e9 gives nanoseconds, so 2.5e-9 is
            // formatted as 2.5.
            string formatted = Common.Utils.CommonUtils.StrW(delay * 1000 * 1000 * 1000, 1, 3);

            return formatted.TrimZeroes() + "ns";
        }

        /// <summary>
        /// Get voltage value in V, eg. "123.234V", but in V
        /// </summary>
        public static string MEVoltabeToV(double voltage)
        {
            string formatted = Common.Utils.CommonUtils.StrW(voltage, 1, 3);

            return formatted.TrimZeroes() + "V";
        }

        /// <summary>
        /// Get voltage value in mV, eg. "123.234mV", but in V
        /// </summary>
        public static string MEVoltabeTomV(double voltage)
        {
            // Scales volts by 1000, so 0.033 is formatted as 33 before the mV suffix.
            string formatted = Common.Utils.CommonUtils.StrW(voltage * 1000, 1, 3);

            return formatted.TrimZeroes() + "mV";
        }

        /// <summary>
        /// Treats aRect as a box with (x1, y1) as the lower corner and (x2, y2) as the upper one,
        /// and grows it just enough to hold the point. The input must already be ordered that way,
        /// or the min/max pairing mixes corners. Starting from a box whose corners both equal the
        /// first point and folding in each later point gives the extent of all points.
        /// </summary>
        public static TCoordLine UnionBoundRectPoint(TCoordLine aRect, TCoordPoint aPoint)
        {
            return new TCoordLine()
            {
                x1 = Math.Min(aRect.x1, aPoint.x),
                y1 = Math.Min(aRect.y1, aPoint.y),
                x2 = Math.Max(aRect.x2, aPoint.x),
                y2 = Math.Max(aRect.y2, aPoint.y),
            };
        }

        /// <summary>
        /// Uses the same corner convention and returns a box covering both inputs. For example,
        /// (0,0,10,10) and (5,-5,20,8) give (0,-5,20,10).
        /// </summary>
        public static TCoordLine UnionBoundRectBoundRect(TCoordLine aRect1, TCoordLine aRect2)
        {
            return new TCoordLine()
            {
                x1 = Math.Min(aRect1.x1, aRect2.x1),
                y1 = Math.Min(aRect1.y1, aRect2.y1),
                x2 = Math.Max(aRect1.x2, aRect2.x2),
                y2 = Math.Max(aRect1.y2, aRect2.y2),
            };
        }

        /// <summary>
        /// Rotate the primitive object.
        /// </summary>
        public static void RotateADPrimAroundXY(
          IPCB_Primitive aDPrimitive,
          double aDRotation,
          int aXPivot,
          int aYPivot)
        {
            // Scratch point, reused for both track endpoints.
            TCoordPoint aADPoint = new TCoordPoint();
            // Arcs and regions rotate themselves through their own RotateAroundXY.
            if (aDPrimitive.GetState_ObjectID() == TObjectId.eArcObject)
            {
                ((IPCB_Arc)aDPrimitive).RotateAroundXY(aXPivot, aYPivot, aDRotation);
            }
            else if (aDPrimitive.GetState_ObjectID() == TObjectId.eRegionObject)
            {
                ((IPCB_Region)aDPrimitive).RotateAroundXY(aXPivot, aYPivot, aDRotation);
            }
            else
            {
                // Objects that are not arcs, regions or tracks are left unchanged.
                if (aDPrimitive.GetState_ObjectID() != TObjectId.eTrackObject)
                    return;
                // A track is rotated by moving each endpoint around the pivot separately. Rotating
                // both endpoints by the same angle about the same pivot moves the whole segment
                // rigidly.
                aADPoint.x = ((IPCB_Track)aDPrimitive).GetState_X1();
                aADPoint.y = ((IPCB_Track)aDPrimitive).GetState_Y1();
                Common.Utils.GeometryUtils.RotateCoordsAroundXY(ref aADPoint.x, ref aADPoint.y, aXPivot, aYPivot, aDRotation);
                ((IPCB_Track)aDPrimitive).SetState_X1(aADPoint.x);
                ((IPCB_Track)aDPrimitive).SetState_Y1(aADPoint.y);
                aADPoint.x = ((IPCB_Track)aDPrimitive).GetState_X2();
                aADPoint.y = ((IPCB_Track)aDPrimitive).GetState_Y2();
                Common.Utils.GeometryUtils.RotateCoordsAroundXY(ref aADPoint.x, ref aADPoint.y, aXPivot, aYPivot, aDRotation);
                ((IPCB_Track)aDPrimitive).SetState_X2(aADPoint.x);
                ((IPCB_Track)aDPrimitive).SetState_Y2(aADPoint.y);
            }
        }
        /// <summary>
        /// Current parent for new log subsections, null until SetLogSection is called.
        /// </summary>
        private static RT_Importer.ILogSection gv_LogSection = null;

        public static MEStatusHandler.TMEStatusHandler Gv_Handler
        {
            get
            {
                return gv_handler;
            }

            set
            {
                gv_handler = value;
            }
        }

        /// <summary>
        /// Buffer filled by AddLogMessage and emptied by BeginLogSection or EndLogSection. Being
        /// static, it is shared by all callers.
        /// </summary>
        private static List<string> gv_LogMsgs = new List<string>();
        public static void BeginLogSection()
        {
            // Discards anything buffered since the last flush, so messages added before this call
            // never reach a section.
            if (gv_LogMsgs != null)
            {
                gv_LogMsgs.Clear();
            }
        }
        public static void EndLogSection(string sectionName)
        {
            // An empty buffer creates no subsection, so sections without messages do not appear in
            // the log. When messages are present, a log section must already have been set,
            // because the result of GetLogSection is used without a null check.
            if (gv_LogMsgs != null && gv_LogMsgs.Count > 0)
            {
                var section = GetLogSection().AddSubSection(sectionName);
                for (int i = 0, l = gv_LogMsgs.Count; i < l; i++)
                {
                    section.AddLogMessage(gv_LogMsgs[i]);
                }
                // Clearing after the copy lets the next section start from an empty buffer even
                // without a call to BeginLogSection.
                gv_LogMsgs.Clear();
            }
        }
        public static void SetLogSection(RT_Importer.ILogSection l)
        {
            gv_LogSection = l;
        }
        public static RT_Importer.ILogSection GetLogSection()
        {
            return gv_LogSection;
        }

        /// <summary>
        /// Moves the current section down to the new child, so subsections created later by
        /// EndLogSection nest under it. Only SetLogSection moves it back up. Without a current
        /// section, nothing happens.
        /// </summary>
        public static void AddLogSubSection(string sectionName)
        {
            if (gv_LogSection != null)
            {
                gv_LogSection = gv_LogSection.AddSubSection(sectionName);
            }
        }

        public static void AddLogMessage(string msg)
        {
            if (gv_LogMsgs != null)
            {
                gv_LogMsgs.Add(msg);
            }
        }

        /// <summary>
        /// Returns eCustomShape whenever the internal option is on, regardless of the default.
        /// Otherwise it returns the given shape, or eRounded if none is passed.
        /// </summary>
        public static TShape DoCustomShape(TShape defaultShape = TShape.eRounded)
        {
            if (Allegro.Utils.InternalOptionsHelper.IsPCBPadCustomShapeEnabled())
            {
                return TShape.eCustomShape;
            }
            return defaultShape;
        }

        /// <summary>
        /// Round and octagon finger shapes map to their sub-kinds only while the rectangle-corners
        /// option is on. Every other shape, and every shape while the option is off, gives eNoKind.
        /// </summary>
        public static TShapeSubKind DoFingerPad(MELibUtils.TMEPadShape shape)
        {
            TShapeSubKind tshapeSubKind = TShapeSubKind.eNoKind;
            if (Allegro.Utils.InternalOptionsHelper.IsPCBPadCustomShapeRectanglesCornersEnabled())
            {
                switch (shape)
                {
                    case MELibUtils.TMEPadShape.eMEPadShapeRoundFinger:
                        tshapeSubKind = TShapeSubKind.eRoundedFinger;
                        break;
                    case MELibUtils.TMEPadShape.eMEPadShapeOctagonFinger:
                        tshapeSubKind = TShapeSubKind.eOctagonalFinger;
                        break;
                    default:
                        tshapeSubKind = TShapeSubKind.eNoKind;
                        break;
                }
            }
            return tshapeSubKind;
        }

        /// <summary>
        /// Only a round donut maps to eDonut, and only while the donut option is on. Every other
        /// case returns eNoKind.
        /// </summary>
        public static TShapeSubKind DoDonutPad(MELibUtils.TMEPadShape shape)
        {
            TShapeSubKind ret = TShapeSubKind.eNoKind;
            if (Allegro.Utils.InternalOptionsHelper.IsPCBPadCustomShapeDonut() == true)
            {
                switch (shape)
                {
                    case MELibUtils.TMEPadShape.eMEPadShapeRoundDonut:
                        ret = TShapeSubKind.eDonut;
                        break;
                    case MELibUtils.TMEPadShape.eMEPadShapeSquareDonut:
                        // Donut Square is not avail in Melnotro
                        ret = TShapeSubKind.eNoKind;
                        break;
                    default:
                        ret = TShapeSubKind.eNoKind;
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Same scaling as MECoordToAD, but it takes a long, so offset sums built in 64 bits keep
        /// their value up to the division.
        /// </summary>
        private static int MECoordInt64ToAD(long mECoord)
        {
            return (int) (long)Math.Round((double) mECoord / 25400.0 * 10000.0);
        }
    }
}
