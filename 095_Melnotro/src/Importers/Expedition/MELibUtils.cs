/*
 * Decodes packed integer attribute fields from MELIB library objects (holes, padstacks, pads,
 * cells, vias, obstructions) into the enums declared here, and maps the resulting layers onto AD
 * layer types. Layers take two steps: GetMELayerFromAttributes masks the attributes to nine bits,
 * tries the signal, standard non-signal and user non-signal decoders in that order, and falls back
 * to a caller default; ConvertMEGraphicLayerToADLayer then turns that enum into a V7_Layer. The
 * only shared state is MELibGlobals.Gv_MappableUserLayerDefs, which is read but never written
 * here; when it is null, user-defined layers decode to Unknown and convert to NoLayer. The other
 * helpers stand alone: corner radius scaling, lookup by database id, coordinate formatting and
 * name deduplication.
 */
using PCB;
using EDP;
using EDP.Classes;

namespace Melnotro.Importers.Expedition;

/// <summary>
/// This file contains a set of util class-level functions that are required to convert / extract attributes in MELIB* definition to more viewable formats.
/// It also contains a set of enums that are used in the conversion. These enums and functions are purely intended to help traslate MELIB data into
/// AD more easily, to break the heavy coupling of a single wrapper class between MELIB & AD.
/// </summary>
/// 
public static class MELibUtils
{
    /// <summary>
    /// Equals the count of eMELayerMultiSignal01 to eMELayerMultiSignal32;
    /// GetMESignalLayerFromAugdAttrs enforces the same bound by rejecting any code above
    /// eMELayerMultiSignal32, whatever layer count it is given.
    /// </summary>
    public const int cMELibMaxSignalLayers = 32;
    public const string cTechnology_Default = "(Default)";

    /// <summary>
    /// Values 1 to 7 are the codes GetMEPadstackTypeFromAttributes reads from the low four bits of
    /// padstack attributes; zero and any other code come back as eMEPadstackTypeUnknown.
    /// </summary>
    public enum TMEPadstackType
    {
        /// <summary>
        /// Error State.
        /// </summary>
        eMEPadstackTypeUnknown = 0,

        eMEPadstackTypeFiducial = 1,

        eMEPadstackTypeMountingHole = 2,

        eMEPadstackTypeSMDPad = 3,

        eMEPadstackTypeThruPad = 4,

        eMEPadstackTypeVia = 5,

        eMEPadstackTypeShearingHole = 6,

        eMEPadstackTypeToolingHole = 7
    }

    /// <summary>
    /// Note that the value is technically the index into the relevant user pads / via pads palette eg. PadShapeCustom = 17 indicates that this pad
    /// is the 18th pad in the Via Pads Palette.
    /// </summary>
    public enum TMEPadShape
    {
        /// <summary>
        /// Error State.
        /// </summary>
        eMEPadShapeUnknown = 0x0, //  (0):
        eMEPadShapeRound = 0x1, //  (1):
        eMEPadShapeObround = 0x2, //  (2):
        eMEPadShapeSquare = 0x3, //  (3):
        eMEPadShapeRectangle = 0x4, //  (4):
        eMEPadShapeOctagon = 0x5, //  (5):
        eMEPadShapeOboctagon = 0x6, //  (6):
        eMEPadShapeRoundFinger = 0x7, //  (7):
        eMEPadShapeOctagonFinger = 0x8, //  (8):
        eMEPadShapeRoundTherm4Web = 0x9, //  (9):
        eMEPadShapeRoundTherm4Web45 = 0xA, // (10):
        eMEPadShapeRoundTherm2Web = 0xB, // (11):
        eMEPadShapeRoundTherm2Web45 = 0xC, // (12):
        eMEPadShapeSquareTherm4Web = 0xD, // (13):
        eMEPadShapeSquareTherm4Web45 = 0xE, // (14):
        eMEPadShapeRoundDonut = 0xF, // (15):
        eMEPadShapeSquareDonut = 0x10, // (16):
        eMEPadShapeCustom = 0x11, // (17):
        eMEPadShapeRoundRect = 0x12, // (18):
        eMEPadShapeChamferRect = 0x13, // (19):
        eMEPadShapeAnnulusFinger = 0x14
    }

    public enum TMEHoleShape
    {
        eMEHoleShapeRound = 0,
        eMEHoleShapeSquare = 1,
        eMEHoleShapeSlot = 2
    }

    /// <summary>
    /// Indexes the pad layers that ConvertMEPadLayerToADLayer translates; in that mapping the top
    /// layer and thermal both become the V6 top layer, and internal becomes the first mid layer.
    /// </summary>
    public enum TMEPadLayer
    {
        eMEPadTopLayer = 0,
        eMEPadInternalLayer = 1,
        eMEPadBottomLayer = 2,
        eMEPadClearance = 3,
        eMEPadThermal = 4,
        eMEPadTopSoldermask = 5,
        eMEPadBottomSoldermask = 6,
        eMEPadTopSolderpaste = 7,
        eMEPadBottomSolderpaste = 8
    }

    public enum TMEPadViaSignalLayerFocus
    {
        eMEPadViaSignalLayerFocusTopOnly = 0,
        eMEPadViaSignalLayerFocusBtmOnly = 1,
        eMEPadViaSignalLayerFocusMulti = 2
    }

    /// <summary>
    /// Members are the nine-bit layer codes carried in augmented attribute masks (see
    /// IsolateAttributesLayer), except eMELayerRefValue and eMELayerRefDesignator, whose values
    /// exceed 511; the attribute decoders here only yield those two when one is passed in as
    /// GetMELayerFromAttributes' default.
    /// </summary>
    public enum TMECellGraphicLayer
    {
        /// Represents a complete unknown or unsupported layer type
        eMELayerUnknown = 0,

        /// Or User defined Shape on the Top Layer.  Layermap not available
        eMELayerUserNonSignal = 1,

        /// Route layers - from cellsd MELayer parameter
        eMELayerTopRouting = 0x79, // =  121
        eMELayerInternalRouting = 0x7A, // =  122
        eMELayerBtmRouting = 0x7B, // =  123

        /// Standard cell layers - from cellsd MELayer parameter
        eMELayerAssemblyBottom = 0x80, // =  128
        eMELayerTopSoldermask1 = 0x8E, // =  142
        eMELayerBtmSoldermask1 = 0x8F, // =  143
        eMELayerDrillDrawing = 0x93, // =  147
        eMELayerTopSolderpaste = 0x94, // =  148
        eMELayerBtmSolderpaste = 0x95, // =  149
        eMELayerOppositeSide = 0xA3, // =  163
        eMELayerPlacementOutline = 0xAC, // =  172
        eMELayerMountTop = 0xC1, // =  193
        eMELayerMountOpposite = 0xC2, // =  194
        eMELayerAssembly = 0xF7, // =  247
        eMELayerTopSoldermask2 = 0xF8, // =  248
        eMELayerBtmSoldermask2 = 0xF9, // =  249
        /// <summary>
        /// The 32 multi-signal codes run consecutively from 376, so signal layer N of a stack has
        /// code 376 + N - 1; GetMESignalLayerFromAugdAttrs relies on this arithmetic and renames
        /// the first and last code in use to top and bottom signal.
        /// </summary>
        eMELayerMultiSignal01 = 0x178, // =  376
        eMELayerMultiSignal02 = 0x179, // =  377
        eMELayerMultiSignal03 = 0x17A, // =  378
        eMELayerMultiSignal04 = 0x17B, // =  379
        eMELayerMultiSignal05 = 0x17C, // =  380
        eMELayerMultiSignal06 = 0x17D, // =  381
        eMELayerMultiSignal07 = 0x17E, // =  382
        eMELayerMultiSignal08 = 0x17F, // =  383
        eMELayerMultiSignal09 = 0x180, // =  384
        eMELayerMultiSignal10 = 0x181, // =  385
        eMELayerMultiSignal11 = 0x182, // =  386
        eMELayerMultiSignal12 = 0x183, // =  387
        eMELayerMultiSignal13 = 0x184, // =  388
        eMELayerMultiSignal14 = 0x185, // =  389
        eMELayerMultiSignal15 = 0x186, // =  390
        eMELayerMultiSignal16 = 0x187, // =  391
        eMELayerMultiSignal17 = 0x188, // =  392
        eMELayerMultiSignal18 = 0x189, // =  393
        eMELayerMultiSignal19 = 0x18A, // =  394
        eMELayerMultiSignal20 = 0x18B, // =  395
        eMELayerMultiSignal21 = 0x18C, // =  396
        eMELayerMultiSignal22 = 0x18D, // =  397
        eMELayerMultiSignal23 = 0x18E, // =  398
        eMELayerMultiSignal24 = 0x18F, // =  399
        eMELayerMultiSignal25 = 0x190, // =  400
        eMELayerMultiSignal26 = 0x191, // =  401
        eMELayerMultiSignal27 = 0x192, // =  402
        eMELayerMultiSignal28 = 0x193, // =  403
        eMELayerMultiSignal29 = 0x194, // =  404
        eMELayerMultiSignal30 = 0x195, // =  405
        eMELayerMultiSignal31 = 0x196, // =  406
        eMELayerMultiSignal32 = 0x197, // =  407
        eMELayerTopSide = 0x1BF, // =  447
        eMELayerBottomSide = 0x1C0, // =  448
        /// <summary>
        /// Decoded as itself by GetMESignalLayerFromAugdAttrs and converted to the AD keep-out
        /// layer by ConvertMEGraphicLayerToADLayer.
        /// </summary>
        eMELayerTopAndBtmSignal = 0x1FA, // =  506
        eMELayerTopSignal = 0x1FB, // =  507
        eMELayerInternalSignal = 0x1FC, // =  508
        eMELayerBtmSignal = 0x1FD, // =  509
        eMELayerTopSilkscreen = 0xFE, // =  254
        eMELayerBtmSilkscreen = 0xFF, // =  255
        eMELayerRefValue = 0xFFFE, // =65534
        eMELayerRefDesignator = 0xFFFF // =65535
    }

    /// <summary>
    /// Values 1 to 5 match the four-bit code that GetRouteObstructionTypeFromAttributes reads from
    /// bits 11 to 14; codes 0 and 6 to 15 give eMEObstructionTypeUnknown.
    /// </summary>
    public enum TMERouteObstructionType
    {
        eMEObstructionTypeUnknown = 0, ///< Error State.
        eMETraceObstruction = 1,
        eMEViaObstruction = 2,
        eMETraceAndViaObstruction = 3,
        eMEPlaneObstruct = 4,
        eMETestPointObstruct = 5
    }

    /// <summary>
    /// Member values equal the raw byte in bits 16 to 23 of cell attributes, e.g. 0x81 = 129 is a
    /// through-hole package. GetCellCompTypeFromAttributes still maps each byte through an explicit
    /// switch, so a new member also needs a new case there.
    /// </summary>
    public enum TMECellComponentType
    {
        eMECompTypeUnknown = 0,
        eMECompTypeSurfaceMtPackage = 128,
        eMECompTypeThruHolePackage = 129,
        eMECompTypeMixedPackage = 130,
        eMECompTypeDrawing = 136,
        eMECompTypeMechanical = 144,
        eMECompTypePanel = 200
    }

    // ---------------------------------------------------//
    // GetMEIsHolePlatedFromAttributes                    // 
    // Extracts the meIsHolePlated attribute from the     //
    // cellPin / LibPad -> aHoleAttributes bitmask        //
    // ---------------------------------------------------// 
    public static bool GetMEIsHolePlatedFromAttributes(int aHoleAttributes)
    {
        // Shifting left by 31 discards everything but bit 0, and the unsigned shift >>> brings it
        // back down with zero fill, so the test is whether bit 0 is set: 0x6 gives false, 0x7
        // gives true.
        return (((aHoleAttributes << 31) >>> 31) != 0);
    }

    // -----------------------------------------------------//
    // GetMEPadstackTypeFromAttributes                      // 
    // Extracts & Converts the padstackType attribute from  //
    // the padstack -> aPadstackAttributes bitmask to the   //
    // cat_p_t enum                                         //
    // -----------------------------------------------------//
    public static TMEPadstackType GetMEPadstackTypeFromAttributes(int aPadstackAttributes)
    {
        // Stays Unknown unless the decoded code is 1 to 7.
        var retVal = TMEPadstackType.eMEPadstackTypeUnknown;

        // The left shift by 28 puts the low four bits at the top; the following >>= is an
        // arithmetic shift, so bit 3 is copied back in as a sign. Codes 0 to 7 come out unchanged
        // (0x23 gives 3, an SMD pad), while codes 8 to 15 become -8 to -1 and match no case.
        var padstackLibType = (aPadstackAttributes << 28);
        padstackLibType >>= 28;
        switch (padstackLibType)
        {
            case 1:
            {
                retVal = TMEPadstackType.eMEPadstackTypeFiducial;
                break;
            }
            case 2:
            {
                retVal = TMEPadstackType.eMEPadstackTypeMountingHole;
                break;
            }
            case 3:
            {
                retVal = TMEPadstackType.eMEPadstackTypeSMDPad;
                break;
            }
            case 4:
            {
                retVal = TMEPadstackType.eMEPadstackTypeThruPad;
                break;
            }
            case 5:
            {
                retVal = TMEPadstackType.eMEPadstackTypeVia;
                break;
            }
            case 6:
            {
                retVal = TMEPadstackType.eMEPadstackTypeShearingHole;
                break;
            }
            case 7:
            {
                retVal = TMEPadstackType.eMEPadstackTypeToolingHole;
                break;
            }
        }

        return (retVal);
    }

    /// <summary>
    /// Five-bit mask, so the shape code is 0 to 31. The sbyte is promoted to int for the AND, and
    /// the result always fits back in an sbyte, so the casts in GetMEPadShapeFromAttributes leave
    /// the value unchanged.
    /// </summary>
    private const sbyte cPadShapeMask = 0x001F;

    // ------------------------------------------------//
    // GetMEPadShapeFromAttributes                     // 
    // Extracts & Converts the padShape attribute from //
    // the padstack -> aPadstackAttributes bitmask to  //
    // the cat_p_l enum                                //
    // ------------------------------------------------//
    public static TMEPadShape GetMEPadShapeFromAttributes(int aPadAttributes)
    {
        var retVal = TMEPadShape.eMEPadShapeUnknown;
        // Only the low five bits count: 0x2C & 0x1F = 12 gives eMEPadShapeRoundTherm2Web45. Code 0
        // and any code without a case below return Unknown.
        var padShape = (int)((sbyte)(aPadAttributes & cPadShapeMask));
        switch (padShape)
        {
            case 1:
            {
                retVal = TMEPadShape.eMEPadShapeRound;
                break;
            }
            case 2:
            {
                retVal = TMEPadShape.eMEPadShapeObround;
                break;
            }
            case 3:
            {
                retVal = TMEPadShape.eMEPadShapeSquare;
                break;
            }
            case 4:
            {
                retVal = TMEPadShape.eMEPadShapeRectangle;
                break;
            }
            case 5:
            {
                retVal = TMEPadShape.eMEPadShapeOctagon;
                break;
            }
            case 6:
            {
                retVal = TMEPadShape.eMEPadShapeOboctagon;
                break;
            }
            case 7:
            {
                retVal = TMEPadShape.eMEPadShapeRoundFinger;
                break;
            }
            case 8:
            {
                retVal = TMEPadShape.eMEPadShapeOctagonFinger;
                break;
            }
            case 9:
            {
                retVal = TMEPadShape.eMEPadShapeRoundTherm4Web;
                break;
            }
            case 10:
            {
                retVal = TMEPadShape.eMEPadShapeRoundTherm4Web45;
                break;
            }
            case 11:
            {
                retVal = TMEPadShape.eMEPadShapeRoundTherm2Web;
                break;
            }
            case 12:
            {
                retVal = TMEPadShape.eMEPadShapeRoundTherm2Web45;
                break;
            }
            case 13:
            {
                retVal = TMEPadShape.eMEPadShapeSquareTherm4Web;
                break;
            }
            case 14:
            {
                retVal = TMEPadShape.eMEPadShapeSquareTherm4Web45;
                break;
            }
            case 15:
            {
                retVal = TMEPadShape.eMEPadShapeRoundDonut;
                break;
            }
            case 16:
            {
                retVal = TMEPadShape.eMEPadShapeSquareDonut;
                break;
            }
            case 17:
            {
                retVal = TMEPadShape.eMEPadShapeCustom;
                break;
            }
            case 18:
            {
                retVal = TMEPadShape.eMEPadShapeRoundRect;
                break;
            }
            case 19:
            {
                retVal = TMEPadShape.eMEPadShapeChamferRect;
                break;
            }
        }
        return (retVal);
    }

    /// <summary>
    /// A linear scan that returns the first non-null element whose MEFileDbId equals aDbId, so with
    /// duplicate ids the lowest index wins. Null entries are skipped rather than dereferenced, and
    /// a null array or no match returns null, which callers must check. Each call walks the array
    /// from the start.
    /// </summary>
    public static MELibBaseObj.TMELibBaseObj FindObjByDbId(MELibBaseObj.TMELibBaseObj[] aLibObjArray, int aDbId)
    {
        // This is manifestation of the ugly hack that goes on internally in
        // MELIB::MECODB::findObjByDBID However, we can't call out to MELIB
        // directly, so we need to do it ourselves.
        MELibBaseObj.TMELibBaseObj retVal = null;
        if (aLibObjArray is null)
        {
            return (retVal);
        }

        for (var i = 0; i <= (aLibObjArray.Length - 1); i++)
        {
            if ((aLibObjArray[i] != null) && (aLibObjArray[i].MEFileDbId == aDbId))
            {
                retVal = aLibObjArray[i];
                break;
            }
        }

        return (retVal);
    }

    // -------------------------------------------------------------//
    // CalculateReqdCornerRadPercentage                             // 
    // AD & Expedition use different units for shape corner radii   // 
    // AD uses values in absolute base units eg. 0.01mm but         //
    // Expedition uses values as a percentage of the minimum        //
    // overall dimension of the shape eg. Relative value.           //
    // -------------------------------------------------------------//
    public static byte CalculateReqdCornerRadPercentage(int aXSize, int aYSize, int aCrnrRad)
    {
        // Zero is both the early result and the value for a radius too small to round up to one
        // percent: radius 1 on a shape whose smaller side is 1000 gives 0.2, which rounds to 0.
        var retVal = (byte)0;

        // Any non-positive size or radius returns 0 before the division, which also keeps Math.Min
        // from handing back a zero divisor.
        if ((aXSize <= 0) || (aYSize <= 0) || (aCrnrRad <= 0))
        {
            return (retVal);
        }

        // Get the CrnrRad as a percentage of the minimum available dimension (in base units
        // where applicable.
        var workingPerc = ((double)((2d * aCrnrRad) / (1d * Math.Min(aXSize, aYSize))) * 100d);
        // The radius is doubled so that it is measured against the full smaller side: X=100, Y=60,
        // radius 15 gives 2*15/60*100 = 50. A radius of at least half the smaller side clamps to
        // 100; radius 40 on a 50 by 50 shape gives 160, then 100. Math.Round uses its default
        // to-even midpoint rule, so 12.5 becomes 12. The result is 0 to 100, so on little-endian
        // hosts byte 0 of GetBytes holds the whole value.
        var crnrRadPerc = BitConverter.GetBytes(Math.Min((int)Math.Round(workingPerc), 100));
        retVal = crnrRadPerc[0];
        return (retVal);
    }

    // --------------------------------------------------------------//
    // IsolateAttributesLayer                                        // 
    // Extracts the layer from an augmented layer bitmask. These     //
    // occur on things like vias, routethrus, fill, dimension and    //
    // other things where the layer information can't be determined  //
    // from static data.                                             //
    // --------------------------------------------------------------//
    public static int IsolateAttributesLayer(int attributes)
    {
        // Keeps bits 0 to 8, so the result is 0 to 511: 0x8F9 gives 0xF9 = 249,
        // eMELayerBtmSoldermask2. Higher bits are dropped; fields such as the via end layer in
        // bits 11 to 19 are read by their own methods.
        return ((attributes & 0x1FF));
    }

    public static V7_Layer ConvertMEGraphicLayerToADLayer(TMECellGraphicLayer aMELayer, int aObjAttributes)
    {
        // NoLayer is returned for any layer without a case, including eMELayerUnknown, the
        // routing, side and mount codes, eMELayerInternalSignal, and eMELayerMultiSignal01 and
        // eMELayerMultiSignal32.
        var retVal = V7_Layer.NoLayer();
        switch (aMELayer)
        {
            // These non-signal and text layers have no fixed AD counterpart; the user layer table
            // resolves them from the layer code in the attributes, and they stay NoLayer when that
            // table is null.
            case TMECellGraphicLayer.eMELayerUserNonSignal:
            case TMECellGraphicLayer.eMELayerAssemblyBottom:
            case TMECellGraphicLayer.eMELayerPlacementOutline:
            case TMECellGraphicLayer.eMELayerAssembly:
            case TMECellGraphicLayer.eMELayerRefValue:
            case TMECellGraphicLayer.eMELayerRefDesignator:
            {
                // Gv_MappableUserLayerDefs is a shared global that must be populated before
                // conversion, or every layer in this group converts to NoLayer.
                if (MELibGlobals.Gv_MappableUserLayerDefs is not null)
                {
                    retVal = MELibGlobals.Gv_MappableUserLayerDefs.GetADLayerFromNonSignalLayer(aMELayer, IsolateAttributesLayer(aObjAttributes));
                }

                break;
            }
            // Multi-signal codes map one step down, eMELayerMultiSignal02 to MidLayer1 through
            // eMELayerMultiSignal31 to MidLayer30. Layers decoded by GetMESignalLayerFromAugdAttrs
            // arrive with the first and last stack codes already renamed to top and bottom signal,
            // so a four-layer stack converts to TopLayer, MidLayer1, MidLayer2 and BottomLayer.
            case TMECellGraphicLayer.eMELayerMultiSignal02:
            {
                retVal = V7_Layer.MidLayer1();
                break;
            }
            case TMECellGraphicLayer.eMELayerMultiSignal03:
            {
                retVal = V7_Layer.MidLayer2();
                break;
            }
            case TMECellGraphicLayer.eMELayerMultiSignal04:
            {
                retVal = V7_Layer.MidLayer3();
                break;
            }
            case TMECellGraphicLayer.eMELayerMultiSignal05:
            {
                retVal = V7_Layer.MidLayer4();
                break;
            }
            case TMECellGraphicLayer.eMELayerMultiSignal06:
            {
                retVal = V7_Layer.MidLayer5();
                break;
            }
            case TMECellGraphicLayer.eMELayerMultiSignal07:
            {
                retVal = V7_Layer.MidLayer6();
                break;
            }
            case TMECellGraphicLayer.eMELayerMultiSignal08:
            {
                retVal = V7_Layer.MidLayer7();
                break;
            }
            case TMECellGraphicLayer.eMELayerMultiSignal09:
            {
                retVal = V7_Layer.MidLayer8();
                break;
            }
            case TMECellGraphicLayer.eMELayerMultiSignal10:
            {
                retVal = V7_Layer.MidLayer9();
                break;
            }
            case TMECellGraphicLayer.eMELayerMultiSignal11:
            {
                retVal = V7_Layer.MidLayer10();
                break;
            }
            case TMECellGraphicLayer.eMELayerMultiSignal12:
            {
                retVal = V7_Layer.MidLayer11();
                break;
            }
            case TMECellGraphicLayer.eMELayerMultiSignal13:
            {
                retVal = V7_Layer.MidLayer12();
                break;
            }
            case TMECellGraphicLayer.eMELayerMultiSignal14:
            {
                retVal = V7_Layer.MidLayer13();
                break;
            }
            case TMECellGraphicLayer.eMELayerMultiSignal15:
            {
                retVal = V7_Layer.MidLayer14();
                break;
            }
            case TMECellGraphicLayer.eMELayerMultiSignal16:
            {
                retVal = V7_Layer.MidLayer15();
                break;
            }
            case TMECellGraphicLayer.eMELayerMultiSignal17:
            {
                retVal = V7_Layer.MidLayer16();
                break;
            }
            case TMECellGraphicLayer.eMELayerMultiSignal18:
            {
                retVal = V7_Layer.MidLayer17();
                break;
            }
            case TMECellGraphicLayer.eMELayerMultiSignal19:
            {
                retVal = V7_Layer.MidLayer18();
                break;
            }
            case TMECellGraphicLayer.eMELayerMultiSignal20:
            {
                retVal = V7_Layer.MidLayer19();
                break;
            }
            case TMECellGraphicLayer.eMELayerMultiSignal21:
            {
                retVal = V7_Layer.MidLayer20();
                break;
            }
            case TMECellGraphicLayer.eMELayerMultiSignal22:
            {
                retVal = V7_Layer.MidLayer21();
                break;
            }
            case TMECellGraphicLayer.eMELayerMultiSignal23:
            {
                retVal = V7_Layer.MidLayer22();
                break;
            }
            case TMECellGraphicLayer.eMELayerMultiSignal24:
            {
                retVal = V7_Layer.MidLayer23();
                break;
            }
            case TMECellGraphicLayer.eMELayerMultiSignal25:
            {
                retVal = V7_Layer.MidLayer24();
                break;
            }
            case TMECellGraphicLayer.eMELayerMultiSignal26:
            {
                retVal = V7_Layer.MidLayer25();
                break;
            }
            case TMECellGraphicLayer.eMELayerMultiSignal27:
            {
                retVal = V7_Layer.MidLayer26();
                break;
            }
            case TMECellGraphicLayer.eMELayerMultiSignal28:
            {
                retVal = V7_Layer.MidLayer27();
                break;
            }
            case TMECellGraphicLayer.eMELayerMultiSignal29:
            {
                retVal = V7_Layer.MidLayer28();
                break;
            }
            case TMECellGraphicLayer.eMELayerMultiSignal30:
            {
                retVal = V7_Layer.MidLayer29();
                break;
            }
            case TMECellGraphicLayer.eMELayerMultiSignal31:
            {
                retVal = V7_Layer.MidLayer30();
                break;
            }
            case TMECellGraphicLayer.eMELayerTopSignal:
            {
                retVal = V7_Layer.TopLayer();
                break;
            }
            case TMECellGraphicLayer.eMELayerBtmSignal:
            {
                retVal = V7_Layer.BottomLayer();
                break;
            }
            // Both numbered soldermask codes for a side collapse onto the one AD solder layer, so
            // which of the two an object used is not kept after conversion.
            case TMECellGraphicLayer.eMELayerTopSoldermask1:
            case TMECellGraphicLayer.eMELayerTopSoldermask2:
            {
                retVal = V7_Layer.TopSolder();
                break;
            }
            case TMECellGraphicLayer.eMELayerBtmSoldermask1:
            case TMECellGraphicLayer.eMELayerBtmSoldermask2:
            {
                retVal = V7_Layer.BottomSolder();
                break;
            }
            case TMECellGraphicLayer.eMELayerDrillDrawing:
            {
                retVal = V7_Layer.DrillDrawing();
                break;
            }
            case TMECellGraphicLayer.eMELayerTopSolderpaste:
            {
                retVal = V7_Layer.TopPaste();
                break;
            }
            case TMECellGraphicLayer.eMELayerBtmSolderpaste:
            {
                retVal = V7_Layer.BottomPaste();
                break;
            }
            // An object on both top and bottom signal is placed on the single AD keep-out layer,
            // not on either copper layer.
            case TMECellGraphicLayer.eMELayerTopAndBtmSignal:
            {
                retVal = V7_Layer.KeepOutLayer();
                break;
            }

            case TMECellGraphicLayer.eMELayerTopSilkscreen:
            {
                retVal = V7_Layer.TopOverlay();
                break;
            }
            case TMECellGraphicLayer.eMELayerBtmSilkscreen:
            {
                retVal = V7_Layer.BottomOverlay();
                break;
            }
        }
        return (retVal);
    }

    // ----------------------------------------------------------------//
    // ConvertMEPadLayerToADLayer                                      // 
    // Translate the MELIB Pad Layer idx (tcat_p_f) to its closest     //
    // approx AD V6 Layer (this function is obsoletew as AD V7 uses    //
    // actual physical layers).                                        //
    // ----------------------------------------------------------------//
    public static RT_PCB.TV6_Layer ConvertMEPadLayerToADLayer(TMEPadLayer aMELayer)
    {
        // Zero doubles as a not-found marker: any value outside the nine pad layers leaves it at
        // 0, and the check below substitutes the top layer.
        RT_PCB.TV6_Layer retVal = 0;
        switch (aMELayer)
        {
            case TMEPadLayer.eMEPadTopLayer:
            {
                retVal = RT_PCB.TV6_Layer.eV6_TopLayer;
                break;
            }
            case TMEPadLayer.eMEPadInternalLayer:
            {
                retVal = RT_PCB.TV6_Layer.eV6_MidLayer1;
                break;
            }
            case TMEPadLayer.eMEPadBottomLayer:
            {
                retVal = RT_PCB.TV6_Layer.eV6_BottomLayer;
                break;
            }
            case TMEPadLayer.eMEPadClearance:
            {
                retVal = RT_PCB.TV6_Layer.eV6_KeepOutLayer;
                break;
            }
            // Thermal shares the top layer with eMEPadTopLayer, so the two cannot be told apart
            // after conversion.
            case TMEPadLayer.eMEPadThermal:
            {
                retVal = RT_PCB.TV6_Layer.eV6_TopLayer;
                break;
            }
            case TMEPadLayer.eMEPadTopSoldermask:
            {
                retVal = RT_PCB.TV6_Layer.eV6_TopSolder;
                break;
            }
            case TMEPadLayer.eMEPadBottomSoldermask:
            {
                retVal = RT_PCB.TV6_Layer.eV6_BottomSolder;
                break;
            }
            case TMEPadLayer.eMEPadTopSolderpaste:
            {
                retVal = RT_PCB.TV6_Layer.eV6_TopPaste;
                break;
            }
            case TMEPadLayer.eMEPadBottomSolderpaste:
            {
                retVal = RT_PCB.TV6_Layer.eV6_BottomPaste;
                break;
            }
        }

        // Catches an out-of-range value cast from an integer, e.g. (TMEPadLayer)9, and maps it to
        // the top layer.
        if (retVal == 0)
        {
            retVal = RT_PCB.TV6_Layer.eV6_TopLayer;
        }

        return (retVal);
    }

    // ----------------------------------------------------------------//
    // GetMESignalLayerFromAugdAttrs                                   // 
    // Generic AUGD attribute bitmask interrogation to try and pull    //
    // out the signal layer in which the object resides.               //
    // ----------------------------------------------------------------//
    public static TMECellGraphicLayer GetMESignalLayerFromAugdAttrs(int augmentedAttributes, int aNumSignalLayers)
    {
        // Unknown is returned for zero, for the internal codes 122 and 508, and for any code that
        // is neither in the switch nor in the multi-signal window below.
        var retVal = TMECellGraphicLayer.eMELayerUnknown;
        if (augmentedAttributes == 0)
        {
            return (retVal);
        }

        // Several codes mean the same side: routing 121, mount top 193, top side 447 and top
        // signal 507 all collapse to eMELayerTopSignal, while 123, 163, 194, 448 and 509 collapse
        // to eMELayerBtmSignal.
        switch (augmentedAttributes)
        {
            case 0x079:
            case (int)TMECellGraphicLayer.eMELayerMountTop:
            case (int)TMECellGraphicLayer.eMELayerTopSide:
            case (int)TMECellGraphicLayer.eMELayerTopSignal:
            {
                retVal = TMECellGraphicLayer.eMELayerTopSignal;
                break;
            }
            case 0x7B:
            case (int)TMECellGraphicLayer.eMELayerOppositeSide:
            case (int)TMECellGraphicLayer.eMELayerMountOpposite:
            case (int)TMECellGraphicLayer.eMELayerBottomSide:
            case 0x1FD:
            {
                retVal = TMECellGraphicLayer.eMELayerBtmSignal;
                break;
            }
            case (int)TMECellGraphicLayer.eMELayerTopAndBtmSignal:
            {
                retVal = TMECellGraphicLayer.eMELayerTopAndBtmSignal;
                break;
            }

        }

        // The window runs from 376 to 376 + aNumSignalLayers - 1 and is capped at
        // eMELayerMultiSignal32 (407); for six layers that is 376 to 381, and 382 returns Unknown.
        // A count of zero or less gives an empty window. The retVal == 0 guard skips this step
        // once the switch has matched.
        if ((retVal == 0) && (augmentedAttributes >= (int)TMECellGraphicLayer.eMELayerMultiSignal01) && (augmentedAttributes < ((int)TMECellGraphicLayer.eMELayerMultiSignal01 + aNumSignalLayers)) && (augmentedAttributes <= (int)TMECellGraphicLayer.eMELayerMultiSignal32))
        {
            // The first stack code becomes top signal. It is checked first, so with a layer count
            // of one, code 376 is top, not bottom.
            if (augmentedAttributes == (int)TMECellGraphicLayer.eMELayerMultiSignal01)
            {
                retVal = TMECellGraphicLayer.eMELayerTopSignal;
            }
            else if (augmentedAttributes == ((int)TMECellGraphicLayer.eMELayerMultiSignal01 + (aNumSignalLayers - 1)))
            {
                // The last stack code becomes bottom signal, 381 for six layers; codes in between
                // keep their own multi-signal member, e.g. 378 stays eMELayerMultiSignal03.
                retVal = TMECellGraphicLayer.eMELayerBtmSignal;
            }
            else
            {
                retVal = (TMECellGraphicLayer)augmentedAttributes;
            }
        }

        return (retVal);
    }

    // ----------------------------------------------------------------//
    // GetMEStdNonSignalLayerFromAugdAttrs                             // 
    // Generic AUGD attribute bitmask interrogation to try and pull    //
    // out the non-signal standard layer in which the object resides.  //
    // ----------------------------------------------------------------//
    public static TMECellGraphicLayer GetMEStdNonSignalLayerFromAugdAttrs(int augmentedAttributes)
    {
        // An identity mapping for the twelve standard non-signal codes listed; every other code,
        // including the signal codes handled by GetMESignalLayerFromAugdAttrs, returns Unknown.
        var retVal = TMECellGraphicLayer.eMELayerUnknown;
        if (augmentedAttributes == 0)
        {
            return (retVal);
        }

        switch (augmentedAttributes)
        {
            case (int)TMECellGraphicLayer.eMELayerAssemblyBottom:
            {
                retVal = TMECellGraphicLayer.eMELayerAssemblyBottom;
                break;
            }
            case (int)TMECellGraphicLayer.eMELayerTopSoldermask1:
            {
                retVal = TMECellGraphicLayer.eMELayerTopSoldermask1;
                break;
            }
            case (int)TMECellGraphicLayer.eMELayerBtmSoldermask1:
            {
                retVal = TMECellGraphicLayer.eMELayerBtmSoldermask1;
                break;
            }
            case (int)TMECellGraphicLayer.eMELayerDrillDrawing:
            {
                retVal = TMECellGraphicLayer.eMELayerDrillDrawing;
                break;
            }
            case (int)TMECellGraphicLayer.eMELayerTopSolderpaste:
            {
                retVal = TMECellGraphicLayer.eMELayerTopSolderpaste;
                break;
            }
            case (int)TMECellGraphicLayer.eMELayerBtmSolderpaste:
            {
                retVal = TMECellGraphicLayer.eMELayerBtmSolderpaste;
                break;
            }
            case (int)TMECellGraphicLayer.eMELayerPlacementOutline:
            {
                retVal = TMECellGraphicLayer.eMELayerPlacementOutline;
                break;
            }
            case (int)TMECellGraphicLayer.eMELayerAssembly:
            {
                retVal = TMECellGraphicLayer.eMELayerAssembly;
                break;
            }
            case (int)TMECellGraphicLayer.eMELayerTopSoldermask2:
            {
                retVal = TMECellGraphicLayer.eMELayerTopSoldermask2;
                break;
            }
            case (int)TMECellGraphicLayer.eMELayerBtmSoldermask2:
            {
                retVal = TMECellGraphicLayer.eMELayerBtmSoldermask2;
                break;
            }
            case (int)TMECellGraphicLayer.eMELayerTopSilkscreen:
            {
                retVal = TMECellGraphicLayer.eMELayerTopSilkscreen;
                break;
            }
            case (int)TMECellGraphicLayer.eMELayerBtmSilkscreen:
            {
                retVal = TMECellGraphicLayer.eMELayerBtmSilkscreen;
                break;
            }
        }
        return (retVal);
    }

    // ----------------------------------------------------------------//
    // GetMEUserNonSignalLayerFromAugdAttrs                            // 
    // Generic AUGD attribute bitmask interrogation to try and pull    //
    // out the user defined non-signal layer in which the object       //
    // resides.                                                        //
    // ----------------------------------------------------------------//
    public static TMECellGraphicLayer GetMEUserNonSignalLayerFromAugdAttrs(int augmentedAttributes)
    {
        // Only ever returns eMELayerUserNonSignal or Unknown; which user layer is meant is
        // resolved later by ConvertMEGraphicLayerToADLayer, which queries the same table again
        // with the attribute code.
        var retVal = TMECellGraphicLayer.eMELayerUnknown;

        if (augmentedAttributes == 0 || MELibGlobals.Gv_MappableUserLayerDefs is null)
        {
            return (retVal);
        }

        // The code counts as a user layer only if the global table maps it to an AD layer whose
        // LayerPartition() is non-zero; a partition of zero is treated as no mapping.
        if (MELibGlobals.Gv_MappableUserLayerDefs.GetADLayerFromNonSignalLayer(TMECellGraphicLayer.eMELayerUserNonSignal, augmentedAttributes).LayerPartition() != 0)
        {
            retVal = TMECellGraphicLayer.eMELayerUserNonSignal;
        }

        return (retVal);
    }

    // -------------------------------------------------//
    // GetMELayerFromAttributes                         // 
    // Extracts & Converts the layer attribute from the //
    // augmented layer bitmask to the MELIB Layer enum. //
    // -------------------------------------------------//
    public static TMECellGraphicLayer GetMELayerFromAttributes(int attributes, int aNumSignalLayers, TMECellGraphicLayer aDefaultMELayer)
    {
        // The default is returned both when attributes is zero and when no decoder recognises the
        // layer code, and it may itself be Unknown.
        var retVal = aDefaultMELayer;
        if (attributes != 0)
        {
            // Reduces the value stored to the range 0-511 with a 511 (0x1FF) mask.
            var layerVal = IsolateAttributesLayer(attributes);
            // Order matters: signal codes are tried first, then the twelve standard layers, and
            // the user table last, so a code the user table would also accept is still decoded by
            // the fixed decoders. Example: 0xA17B masks to 0x17B = 379; with four signal layers
            // that is the last stack code, so the result is eMELayerBtmSignal.
            retVal = GetMESignalLayerFromAugdAttrs(layerVal, aNumSignalLayers);
            if (retVal == 0)
            {
                retVal = GetMEStdNonSignalLayerFromAugdAttrs(layerVal);
            }

            if (retVal == 0)
            {
                retVal = GetMEUserNonSignalLayerFromAugdAttrs(layerVal);
            }
        }

        // Also reached when attributes is non-zero but its low nine bits are zero, such as 0x200,
        // because each decoder returns Unknown for a zero code.
        if (retVal == 0)
        {
            retVal = aDefaultMELayer;
        }

        return (retVal);
    }

    // -------------------------------------------------//
    // GetViaStartLayerFromAttributes                   // 
    // Extracts & Converts the start layer attribute    //
    // from the augmented layer bitmask to the MELIB    //
    // Layer enum.                                      //
    // -------------------------------------------------//
    public static TMECellGraphicLayer GetViaStartLayerFromAttributes(int attributes, int aNumSignalLayers)
    {
        // The start layer sits in bits 0 to 8 and the end layer in bits 11 to 19; both go through
        // the signal decoder only, so non-signal codes return Unknown.
        var retVal = TMECellGraphicLayer.eMELayerUnknown;
        if (attributes == 0)
        {
            return (retVal);
        }

        // A left shift by 23 and then an unsigned shift right by 23 keep bits 0 to 8, the same as
        // IsolateAttributesLayer; for 0xBD978 this is 0x178 = 376, the top signal.
        retVal = GetMESignalLayerFromAugdAttrs((attributes << 23) >>> 23, aNumSignalLayers);
        return (retVal);
    }

    // -------------------------------------------------//
    // GetViaEndLayerFromAttributes                     // 
    // Extracts & Converts the end layer attribute      //
    // from the augmented layer bitmask to the MELIB    //
    // Layer enum.                                      //
    // -------------------------------------------------//
    public static TMECellGraphicLayer GetViaEndLayerFromAttributes(int attributes, int aNumSignalLayers)
    {
        var retVal = TMECellGraphicLayer.eMELayerUnknown;
        if (attributes == 0)
        {
            return (retVal);
        }

        // The left shift by 12 moves bit 19 to bit 31, and the unsigned shift right by 23 then
        // leaves original bits 11 to 19 as a value from 0 to 511. For 0xBD978 that is 0x17B = 379,
        // the bottom signal on a four-layer stack. A zero end field still returns Unknown through
        // the decoder.
        retVal = GetMESignalLayerFromAugdAttrs((attributes << 12) >>> 23, aNumSignalLayers);
        return (retVal);
    }

    // ---------------------------------------------------------------//
    // GetRouteObstructionTypeFromAttributes                          // 
    // Extracts & Converts the Obstruction Layer Constraint from      //
    // the augmented layer bitmask.                                   //
    // ---------------------------------------------------------------//
    public static TMERouteObstructionType GetRouteObstructionTypeFromAttributes(int attributes)
    {
        var retVal = TMERouteObstructionType.eMEObstructionTypeUnknown;

        if (attributes == 0)
        {
            return (retVal);
        }

        // The arithmetic shift may copy a sign bit into the top, but the mask with 15 keeps only
        // original bits 11 to 14, so the sign has no effect. Example: 0x1800 gives 3, a trace and
        // via obstruction.
        var objLockType = unchecked((uint)(attributes >> 11));
        objLockType &= 15u;
        switch (objLockType)
        {
            case 1:
            {
                retVal = TMERouteObstructionType.eMETraceObstruction;
                break;
            }
            case 2:
            {
                retVal = TMERouteObstructionType.eMEViaObstruction;
                break;
            }
            case 3:
            {
                retVal = TMERouteObstructionType.eMETraceAndViaObstruction;
                break;
            }
            case 4:
            {
                retVal = TMERouteObstructionType.eMEPlaneObstruct;
                break;
            }
            case 5:
            {
                retVal = TMERouteObstructionType.eMETestPointObstruct;
                break;
            }
        }

        return (retVal);
    }

    // ------------------------------------------------------------------//
    // GetCellCompTypeFromAttributes                                     // 
    // Retrieves the Component Type descriptor from bits 16-23 of        //
    // the augmented Attributes of the cell.                             //
    // ------------------------------------------------------------------//
    public static TMECellComponentType GetCellCompTypeFromAttributes(int aCellAttributes)
    {
        var retVal = TMECellComponentType.eMECompTypeUnknown;
        if (aCellAttributes == 0)
        {
            return (retVal);
        }

        // A left shift by 8 and then an unsigned shift right by 24 keep bits 16 to 23 as 0 to 255.
        // Example: 0x00810000 gives 0x81, a through-hole package; a byte outside the six cases,
        // such as 0x83, returns Unknown.
        var compType = (aCellAttributes << 8);
        compType >>>= 24;
        switch (compType)
        {
            case 0x80:
            {
                retVal = TMECellComponentType.eMECompTypeSurfaceMtPackage;
                break;
            }
            case 0x81:
            {
                retVal = TMECellComponentType.eMECompTypeThruHolePackage;
                break;
            }
            case 0x82:
            {
                retVal = TMECellComponentType.eMECompTypeMixedPackage;
                break;
            }
            case 0x88:
            {
                retVal = TMECellComponentType.eMECompTypeDrawing;
                break;
            }
            case 0x90:
            {
                retVal = TMECellComponentType.eMECompTypeMechanical;
                break;
            }
            case 0xC8:
            {
                retVal = TMECellComponentType.eMECompTypePanel;
                break;
            }
        }

        return (retVal);
    }

    // ---------------------------------------------------------------------------//
    // GetIsTestpointPackageGroupFromCellAttributes                               // 
    // Retrieves the Testpoint package group attribute from the augmented         //
    // Attributes of the package TESTPOINT layer group exists, assume all the     //
    // package pads are testpoints (true) else map them as standard pads (false)  //
    // ---------------------------------------------------------------------------//
    public static bool GetIsTestpointPackageGroupFromCellAttributes(int aCellAttributes)
    {
        var retVal = false;
        // The testpoint marker is only examined for the three package types; drawings, mechanical
        // parts, panels and unknown types return false.
        var compType = GetCellCompTypeFromAttributes(aCellAttributes);
        if (compType is TMECellComponentType.eMECompTypeSurfaceMtPackage or TMECellComponentType.eMECompTypeThruHolePackage or TMECellComponentType.eMECompTypeMixedPackage)
        {
            // Bits 8 to 15 must equal 152 (0x98) exactly: 0x00809800 is a surface-mount package
            // with the testpoint group, while 0x00809900 is not.
            retVal = ((((aCellAttributes << 16) >>> 24) == 152));
        }
        return (retVal);
    }

    // ---------------------------------------------------------------------------//
    // GetIsFlippedFromAttributes                                                 // 
    // Retrieves the Flipped attribute from the augmented Attributes of the       //
    // LibPad based on the padstack type.                                         //
    // ---------------------------------------------------------------------------//
    public static bool GetIsFlippedFromAttributes(TMEPadstackType aLibPadstackType, int aLibPinAttributes)
    {
        // Only the fiducial, mounting hole and SMD pad types are tested for flipping; every other
        // padstack type returns false whatever the attributes hold.
        var retVal = false;
        if (aLibPadstackType is TMEPadstackType.eMEPadstackTypeFiducial or TMEPadstackType.eMEPadstackTypeMountingHole)
        {
            // The unsigned shifts isolate bit 2, so attributes 0x4 count as flipped and 0x3 do
            // not.
            retVal = (((aLibPinAttributes << 29) >>> 31) == 1);
        }
        else if (aLibPadstackType == TMEPadstackType.eMEPadstackTypeSMDPad)
        {
            // The arithmetic shifts spread bit 0 into 0 or -1, and the test is for 0, so an SMD
            // pad counts as flipped when bit 0 is clear: 0x4 is flipped, 0x5 is not. This is the
            // opposite sense from the bit test used for fiducials and mounting holes.
            retVal = (((aLibPinAttributes << 31) >> 31) == 0);
        }

        return (retVal);
    }

    public static string LocationToString(RT_PCB.TCoordPoint aMELocation)
    {
        // Each axis is converted from MELIB to AD coordinates and then formatted in metric units,
        // giving text of the form "(x,y)".
        return ("(" + EDP.Utils.CoordUnitToString(TranslateUtils.MECoordToAD(aMELocation.x), RT_PCB.TUnit.eMetric) + "," + EDP.Utils.CoordUnitToString(TranslateUtils.MECoordToAD(aMELocation.y), RT_PCB.TUnit.eMetric) + ")");
    }

    // 
    // Ensures the passed in name is unique - but will not ensure that the name
    // will not have sspaces, etc. removed.
    // 
    public static void UniquifyName(List<string> aNameList, ref string aName)
    {
        // A name not already in the list is left untouched, so only a collision adds a suffix.
        if (aNameList.IndexOf(aName) < 0)
        {
            return;
        }

        // Suffixes start at 1 and count up until a free one is found: with "U1" and "U1_1" in the
        // list, "U1" becomes "U1_2". Matching uses List.IndexOf with default string equality, so
        // it is case-sensitive. The new name is not added to aNameList; the caller must add it
        // before the next name is checked, or two calls can return the same result.
        var testNameIdx = 1;
        var isFound = false;
        while (!isFound)
        {
            // The base name is not checked for an existing suffix, so a colliding "U1_1" becomes
            // "U1_1_1", not "U1_2".
            var testName = aName + "_" + testNameIdx.ToString();
            if (aNameList.IndexOf(testName) < 0)
            {
                aName = testName;
                isFound = true;
            }
            testNameIdx++;
        }
    }
}
