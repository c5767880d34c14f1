/*
 * Holds one text property from an ME design (type name, string, location, rotation, attribute
 * bits, size, layer and bounding box) and turns it into a stroke-font PCB text object. A reader
 * fills a TMEProp through its setters, then calls Translate, which screens out props it cannot
 * place, builds the text, sets its font state and hands it to RotateAndMirror. RotateAndMirror
 * takes its anchor from GetLowerLeftTextLocation. That method reads justification from the
 * attribute bits and estimates width from the bounding box; the text is then rotated and mirrored
 * about the stored location. CreateFootprintParam separately adds a uniquely named footprint
 * parameter to a PCB primitive.
 */
using System;
using System.Reflection.Emit;

using Melnotro.Importers.Common.Utils.Geometry;
using Melnotro.Importers.Common.Utils;
using Melnotro.Importers.Expedition.Utils.Log;

using FileUtils=DXP.FileUtils;
using DelphiStrings=DXP.DelphiStrings;
using StrUtils=DXP.StrUtils;
using FileCtrl=DXP.FileCtrl;
using Controls=DXP.Controls;
using DelphiStreams=DXP.DelphiStreams;
using StringUtils = DXP.StringUtils;
using Melnotro.Importers.Common.Utils.Upm;

namespace Melnotro.Importers.Expedition;

using System;

public static class MEProp
{
    // Text justification map
    private const short cMirrorMask = 0x2000; // bit 13

    /// <summary>
    /// Center is tested before right, and middle before bottom, so if both bits of a pair are set
    /// the first wins. With neither bit set the text counts as left or top justified.
    /// </summary>
    private const int cCenterJustMask = 0x2000000;
    // bit 25, horizontally center aligned

    private const int cRightJustMask = 0x4000000;
    // bit 26, horizontally right aligned

    private const int cMiddleJustMask = 0x8000000;
    // bit 27, vertically middle aligned

    private const int cBottomJustMask = 0x10000000;
    // bit 28, vertically bottom aligned

    // Footprint related routines
    // ---------------------------------------------------------------------------
    // add a parameter to a footprint

    public static void CreateFootprintParam(RT_PCB.IPCB_Primitive pcbComp, string name, string value)
    {
        // Only primitives that expose the parameter interface get a parameter; any other primitive
        // is left as it is, with no error.
        if (pcbComp as RT_PCB.IPCB_PrimitiveParameters != null)
        {
            RT_PCB.IPCB_PrimitiveParameters primParams;
            primParams = (RT_PCB.IPCB_PrimitiveParameters)pcbComp;
            // Switching to the default variant and the footprint appurtenance first makes both the
            // name lookup and the add below act on the footprint's own parameter set.
            primParams.SwitchToDefaultVariant();
            primParams.SwitchAppurtenance(RT_PCB.TParameterAppurtenance.paFootprint);

            int i = 0;
            string newParamName = name;
            // The base name is tried first, then _1, _2 and so on until a name is free: if VAL and
            // VAL_1 exist, the new parameter is named VAL_2.
            while (primParams.FindParameterByName(newParamName) != null)
            {
                i++;
                newParamName = name + "_" + i;
            }

            RT_PCB.IPCB_Parameter parameter;
            parameter = PCB.GlobalVars.PCBServer.GetParametersFactory().CreateParameter(newParamName, value, false);


            // If the factory returns null, nothing is added and nothing is reported.
            if (parameter != null)
            {
                primParams.AddParameter(parameter);
            }
        }
    }



    // ---------------------------------------------------------------------------
    public enum TMEHJustification
    {
        eMELeft,
        eMECenter,
        eMERight
    }

    // ---------------------------------------------------------------------------
    public enum TMEVJustification
    {
        eMETop,
        eMEMiddle,
        eMEBottom
    }

    // ---------------------------------------------------------------------------
    public class TMEProp
    {
        /// <summary>
        /// Set once by the constructor; Name and the Is... tests read it and nothing changes it
        /// afterwards.
        /// </summary>
        private string fTypeName;
        private string fText;
        private RT_PCB.IPCB_Text fADText;
        private RT_PCB.TCoordPoint fLocation;
        private int fRotation;
        /// <summary>
        /// Bit field holding the mirror flag and the justification bits decoded by IsMirrored and
        /// the two justification getters.
        /// </summary>
        private int fAttribute;
        private int fHeight;
        private int fStrokeWidth;
        private int fFontId;
        private int fLayer;
        private bool fVisible;
        /// <summary>
        /// Box taken from the file; used to estimate text width and by MinXY.
        /// </summary>
        private Basic.TCoordRect fBoundingBox;

        // ---------------------------------------------------------------------------
        private bool IsMirrored()
        {
            return (fAttribute & cMirrorMask) == cMirrorMask;
        }

        // ---------------------------------------------------------------------------
        private TMEHJustification GetHorizontalJustification()
        {
            TMEHJustification result;

            if ((fAttribute & cCenterJustMask) == cCenterJustMask)
            {
                result = TMEHJustification.eMECenter;
            }
            else if ((fAttribute & cRightJustMask) == cRightJustMask)
            {
                result = TMEHJustification.eMERight;
            }
            else
            {
                result = TMEHJustification.eMELeft;
            }

            return result;
        }

        // ---------------------------------------------------------------------------
        private TMEVJustification GetVerticalJustification()
        {
            TMEVJustification result;

            if ((fAttribute & cMiddleJustMask) == cMiddleJustMask)
            {
                result = TMEVJustification.eMEMiddle;
            }
            else if ((fAttribute & cBottomJustMask) == cBottomJustMask)
            {
                result = TMEVJustification.eMEBottom;
            }
            else
            {
                result = TMEVJustification.eMETop;
            }

            return result;
        }

        // ---------------------------------------------------------------------------
        // approximate text width with formula: width = num_of_chars * cw
        // where num_of_chars = length of text string, and
        // cw = avg text width for a 1 mil font. HP recomends using
        // an avg. english text width of 0.63, currently there is no
        // check for chinese/ japanese characters; which have a
        // char width of 1.2

        private int GetTextWidth()
        {
            int width;
            int degrees;

            // Empty text has no width, and returning here keeps the division by the string length
            // below from running on zero.
            if (fText.Length == 0)
            {
                return 0;
            }

            // Rotation is in units where 45 degrees is 450000, so a negative value is wrapped once
            // by 3600000: -900000 becomes 2700000.
            degrees = Rotation;

            if (degrees < 0)
            {
                degrees += 360 * 10000;
            }

            width = 1;

            // Angles near horizontal (0–45, 135–225, 315–360 degrees) take the box width and
            // angles near vertical take the box height, because the box is axis aligned while the
            // text runs along its rotation. A value still outside 0–3600000 after wrapping keeps
            // the width of 1.
            if ((degrees >= 0) && (degrees <= 45 * 10000))
            {
                width = RectUtils.Width(fBoundingBox);
            }
            else if ((degrees > 45 * 10000) && (degrees < 135 * 10000))
            {
                width = RectUtils.Height(fBoundingBox);
            }
            else if ((degrees >= 135 * 10000) && (degrees <= 225 * 10000))
            {
                width = RectUtils.Width(fBoundingBox);
            }
            else if ((degrees > 225 * 10000) && (degrees < 315 * 10000))
            {
                width = RectUtils.Height(fBoundingBox);
            }
            else if ((degrees >= 315 * 10000) && (degrees <= 360 * 10000))
            {
                width = RectUtils.Width(fBoundingBox);
            }

            // Example: a box 1000 wide holding 4 characters gives 1000 - 250 = 750.
            width -= width / fText.Length; // adjust the width to align with final print

            return width;
        }

        //*****************************************************************************
        // exported stuff
        //*****************************************************************************
        // ---------------------------------------------------------------------------
        // Called to create an TMEProp when reading

        public TMEProp(string typeName)
        {
            // Starts invisible, on layer 0 and with empty text, so Translate returns null until
            // Visible, a nonzero Layer and a string are all set.
            fTypeName = typeName;
            fADText = null;
            fLocation.x = 0;
            fLocation.y = 0;
            fRotation = 0;
            fAttribute = 0;
            fHeight = 0;
            fStrokeWidth = 0;
            fFontId = 0;
            fLayer = 0;
            fVisible = false;
            fBoundingBox = RectUtils.CreateEmpty();
            fText = "";
        }

        // ---------------------------------------------------------------------------

        public void RotateAndMirror(RT_PCB.IPCB_Text aDText)
        {
            RT_PCB.TCoordPoint aDTextLocation;
            aDTextLocation = new RT_PCB.TCoordPoint();
            var lowerLeftLocation = new RT_PCB.TCoordPoint();
            var pivot = new RT_PCB.TCoordPoint();
            // The text is placed at the justified lower-left corner, while the pivot below is the
            // stored location, so rotation and mirroring happen about the point the file gave.
            lowerLeftLocation = GetLowerLeftTextLocation();

            TranslateUtils.MECoordPointToAD(lowerLeftLocation.x, lowerLeftLocation.y,
                ref aDTextLocation.x, ref aDTextLocation.y);
            
            aDText.SetState_XLocation(aDTextLocation.x);
            aDText.SetState_YLocation(aDTextLocation.y);
            
            TranslateUtils.MECoordPointToAD(fLocation.x, fLocation.y, ref pivot.x, ref pivot.y);

            // With zero rotation the text keeps the lower-left position just set.
            if (fRotation != 0)
            {
                aDText.RotateAroundXY(pivot.x, pivot.y, TranslateUtils.MERotationToAD(fRotation));

                var radAngle = TranslateUtils.MERotationToAD(fRotation);

                // The local anchor is rotated the same way as the text, so MirrorPoint starts from
                // the rotated position.
                aDTextLocation = GeometryUtils.RotateCoordsAroundXY(aDTextLocation, pivot, radAngle);
            }

            aDText.SetState_Mirror(IsMirrored());

            // When mirrored, the anchor is reflected about the pivot and written back to the text,
            // replacing the position the text worked out for itself while rotating.
            if (IsMirrored())
            {
                TMEProp.MirrorPoint(pivot, ref aDTextLocation, TranslateUtils.MERotationToAD(fRotation));
                aDText.SetState_XLocation(aDTextLocation.x);
                aDText.SetState_YLocation(aDTextLocation.y);
            }
        }

        /// <summary>
        /// Moves the point into pivot-relative coordinates (negate the pivot, translate), reflects
        /// it, then moves it back. A rotation of exactly 0 or 180 negates the x offset and 90 or
        /// 270 negates the y offset. Any other value mirrors vertically about the origin and then
        /// rotates by that value around the origin.
        /// </summary>
        static void MirrorPoint(RT_PCB.TCoordPoint textPivot, ref RT_PCB.TCoordPoint aDTextLocation, double rotation)
        {
            GeometryUtils.Negate(ref textPivot);
            GeometryUtils.Translate(ref aDTextLocation, textPivot.x, textPivot.y);

            int aDTextMirroredLocationX = aDTextLocation.x;
            int aDTextMirroredLocationY = aDTextLocation.y;

            if (rotation == 0)
            {
                aDTextMirroredLocationX = -aDTextMirroredLocationX;
            }
            else  if (rotation == 90)
            {
                aDTextMirroredLocationY = -aDTextMirroredLocationY;
            }
            else  if (rotation == 180)
            {
                aDTextMirroredLocationX = -aDTextMirroredLocationX;
            }
            else  if (rotation == 270)
            {
                aDTextMirroredLocationY = -aDTextMirroredLocationY;
            }
            else
            {
                GeometryUtils.MirrorCoords(ref aDTextMirroredLocationX, ref aDTextMirroredLocationY, 0, RT_PCB.TMirrorOperation.eVMirror);
                GeometryUtils.RotateCoordsAroundXY(ref aDTextMirroredLocationX, ref aDTextMirroredLocationY, 0, 0, rotation);
            }

            aDTextLocation.x = aDTextMirroredLocationX;
            aDTextLocation.y = aDTextMirroredLocationY; 

            // Negating a second time restores the pivot's original value before the offset is
            // added back.
            GeometryUtils.Negate(ref textPivot);
            GeometryUtils.Translate(ref aDTextLocation, textPivot.x, textPivot.y);
        }
        // ---------------------------------------------------------------------------
        // call this to create an ADText object. and translate the
        // information from the MEProp to the ADText object

        public RT_PCB.IPCB_Text Translate(MELayerDefs.TMELayerDefs layerDefs)
        {
            // unit translation : mils -> 1/10000 mil

            RT_PCB.IPCB_Text result;
            PCB.V7_Layer aDLayer;

            result = null;

            // Hidden props, layer 0 and empty text all return null, which callers receive as
            // nothing to place.
            if (!fVisible)
            {
                return result;
            }

            if (fLayer == 0)
            {
                // assume we're builting our subdef defs
                return result;
            }

            // if there is no text, don't bother setting it up
            if (fText == "")
            {
                return result;
            }

            // A null from the builder is passed straight through as the result.
            result = PcbTranslateUtils.BuildADText();

            if (result != null)
            {
                result.SetState_TextKind(RT_PCB.TTextKind.eText_StrokeFont);
                result.SetState_UseTTFonts(false);
                result.SetState_Size(TranslateUtils.MECoordToAD(fHeight)); // size in 10 of miliinches
                result.SetState_Text(fText);

                // Height and stroke width are converted from file units with MECoordToAD; only the
                // fallback for a zero stroke width is written directly.
                if (fStrokeWidth != 0)
                {
                    result.SetState_Width(TranslateUtils.MECoordToAD(fStrokeWidth));
                }
                else
                {
                    result.SetState_Width(10000); // 1 mills
                }

                result.SetState_Bold(false);
                result.SetState_Italic(false);

                // make sure we set the font stuff BEFORE we set textposition (x,y), rotation
                // or mirroring.  ADText does alot of recalculation of x,y locations when
                // we rotate, mirror, change size, etc, etc..

                RotateAndMirror(result);

                // The layer is resolved only after positioning; if the file layer maps to no PCB
                // layer, the built text is dropped and null is returned.
                aDLayer = layerDefs.GetADLayerFromLayerNumber(fLayer);

                if (aDLayer.LayerPartition() != RT_PCB.TLayerPartition.eV7_NoLayer)
                {
                    result.SetState_V7Layer(V7LayerHelper.ToTV7(aDLayer));
                }
                else
                {
                    result = null;
                }
            }

            return result;
        }

        // ---------------------------------------------------------------------------
        public bool IsDesignator()
        {
            // Each Is... test compares the type name given at construction with one fixed keyword
            // using SameText.
            return StringUtils.SameText(fTypeName, "REF_DES");
        }

        // ---------------------------------------------------------------------------
        public bool IsValue()
        {
            return StringUtils.SameText(fTypeName, "Value");
        }

        // ---------------------------------------------------------------------------
        public bool IsPartNO()
        {
            return StringUtils.SameText(fTypeName, "PARTNO");
        }

        public bool IsDrillDrawing()
        {
            return StringUtils.SameText(fTypeName, "DRILL_DRAWING");
        }

        public bool IsUserType()
        {
            return StringUtils.SameText(fTypeName, "USER_TYPE");
        }

        public bool IsCustomThermal()
        {
            return StringUtils.SameText(fTypeName, "THERMAL_TIE_OVERRIDE");
        }

        public bool IsPriority()
        {
            return StringUtils.SameText(fTypeName, "PRIORITY");
        }

        // ---------------------------------------------------------------------------
        public RT_PCB.TCoordPoint GetLowerLeftTextLocation()
        {
            RT_PCB.TCoordPoint result;

            result = new RT_PCB.TCoordPoint();

            // Empty text returns the stored location unchanged and skips the width estimate.
            if (fText.Length == 0)
            {
                return fLocation;
            }

            int textWidth = GetTextWidth();
            // calculate initial x,y location, based on next example:
            // the textlocation points to wherever one define as: {XY(25), LEFT, TOP},
            // the textlocation pt. will always correspond to the text top left corner.
            // ie: x = 25, and y is calcualted according to hei.
            // Now suppose the user changes the horz. justification to RIGHT,
            // we know that the original top left is now top right corner, so we
            // simply subtract the text width to get a new x.
            // Ex:   RIGHT,TOP
            //     ________________________
            //     |  OK         |
            //     XY

            switch (GetHorizontalJustification())
            {
                case TMEHJustification.eMELeft:
                    result.x = fLocation.x;
                    break;
                case TMEHJustification.eMECenter:
                    result.x = fLocation.x - textWidth / 2;
                    break;
                case TMEHJustification.eMERight:
                    result.x = fLocation.x - textWidth;
                    break;
            }

            // Example: location (1000, 2000), estimated width 600 and height 100 give (400, 1900)
            // for right/top and (700, 1950) for center/middle. Bottom keeps y as stored.
            switch (GetVerticalJustification())
            {
                case TMEVJustification.eMEBottom:
                    result.y = fLocation.y;
                    break;
                case TMEVJustification.eMEMiddle:
                    result.y = fLocation.y - fHeight / 2;
                    break;
                case TMEVJustification.eMETop:
                    result.y = fLocation.y - fHeight;
                    break;
            }

            return result;
        }

        // ---------------------------------------------------------------------------
        public void MinXY(ref int minX, ref int minY)
        {
            // Only ever lowers the running minimums, using the box's Left and Bottom, so minX and
            // minY should start at large values.
            if (fBoundingBox.Left < minX)
            {
                minX = fBoundingBox.Left;
            }

            if (fBoundingBox.Bottom < minY)
            {
                minY = fBoundingBox.Bottom;
            }
        }

        // ---------------------------------------------------------------------------
        public RT_PCB.IPCB_Text ADText
        {
            // Only stored here; Translate builds and returns its own text and does not set this
            // field.
            get { return fADText; }
            set { fADText = value; }
        }

        // ---------------------------------------------------------------------------
        public string TextString
        {
            get { return fText; }
            set { fText = value; }
        }

        // ---------------------------------------------------------------------------
        public RT_PCB.TCoordPoint Location
        {
            get { return fLocation; }
            set { fLocation = value; }
        }

        // ---------------------------------------------------------------------------
        public int Rotation
        {
            get { return fRotation; }
            set { fRotation = value; }
        }

        // ---------------------------------------------------------------------------
        public bool Mirror
        {
            // Mirror, HJustification and VJustification are read-only views of Attribute bits;
            // they change only when Attribute is set.
            get { return IsMirrored(); }
        }

        // ---------------------------------------------------------------------------
        public int Attribute
        {
            get { return fAttribute; }
            set { fAttribute = value; }
        }

        // ---------------------------------------------------------------------------
        public int Height
        {
            get { return fHeight; }
            set { fHeight = value; }
        }

        // ---------------------------------------------------------------------------
        public int StrokeWidth
        {
            get { return fStrokeWidth; }
            set { fStrokeWidth = value; }
        }

        // ---------------------------------------------------------------------------
        public int FontId
        {
            get { return fFontId; }
            set { fFontId = value; }
        }

        // ---------------------------------------------------------------------------
        public int Layer
        {
            get { return fLayer; }
            set { fLayer = value; }
        }

        // ---------------------------------------------------------------------------
        public bool Visible
        {
            get { return fVisible; }
            set { fVisible = value; }
        }

        // ---------------------------------------------------------------------------
        public Basic.TCoordRect BoundingBox
        {
            get { return fBoundingBox; }
            set { fBoundingBox = value; }
        }

        // ---------------------------------------------------------------------------
        public string Name
        {
            // Read-only; the type name can only be given through the constructor.
            get { return fTypeName; }
        }

        // ---------------------------------------------------------------------------
        public TMEHJustification HJustification
        {
            get { return GetHorizontalJustification(); }
        }

        // ---------------------------------------------------------------------------
        public TMEVJustification VJustification
        {
            get { return GetVerticalJustification(); }
        }
    } // end TMEProp
} // end MEProp
