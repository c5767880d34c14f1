/*
 * Numbers the global object kinds as bytes from 0 to 0x23, with eNoGlobalObj at 0 as the empty
 * value, and gives the inclusive range through constants. Because 0 is the default of any enum, an
 * unset TGlobalObjId reads as eNoGlobalObj.
 */
namespace xPCBTypes;

/// <summary>
/// The values run without gaps, each one higher than the one before, so a value can be
/// range-checked against the bounds below.
/// </summary>
public enum TGlobalObjId : byte
{
    eNoGlobalObj = 0x0,
    eGlobalPad = 0x1,
    eGlobalTrack = 0x2,
    eGlobalVia = 0x3,
    eGlobalArc = 0x4,
    eGlobalFill = 0x5,
    eGlobalText = 0x6,
    eGlobalComp = 0x7,
    eGlobalCoordinate = 0x8,
    eGlobalOriginalDimension = 0x9,
    eGlobalPolygon = 0xA,
    eGlobalLinearDimension = 0xB,
    eGlobalAngularDimension = 0xC,
    eGlobalRadialDimension = 0xD,
    eGlobalLeaderDimension = 0xE,
    eGlobalDatumDimension = 0xF,
    eGlobalBaselineDimension = 0x10,
    eGlobalCenterDimension = 0x11,
    eGlobalLinearDiameterDimension = 0x12,
    eGlobalRadialDiameterDimension = 0x13,
    eGlobalRegion = 0x14,
    eGlobalBoardRegion = 0x15,
    eGlobalComponentBody = 0x16,
    eGlobalDrillTable = 0x17,
    eGlobalLayerStackTable = 0x18,
    eGlobalViewPort = 0x19,
    eGlobalKeepoutTrack = 0x1A,
    eGlobalKeepoutArc = 0x1B,
    eGlobalKeepoutFill = 0x1C,
    eGlobalKeepoutRegion = 0x1D,
    eGlobalRectangleTool = 0x1E,
    eGlobalWirebond = 0x1F,
    eGlobalExcellObject = 0x20,
    eGlobalDifferentialPair = 0x21,
    eGlobalRoom = 0x22,
    eGlobalEmbeddedBoard = 0x23
}

/// <summary>
/// First is eNoGlobalObj, so the First..Last range counts 0x23 - 0 + 1 = 36 values including the
/// empty one.
/// </summary>
public static class TGlobalObjIdConsts
{
    public const TGlobalObjId First = TGlobalObjId.eNoGlobalObj;
    public const TGlobalObjId Last = TGlobalObjId.eGlobalEmbeddedBoard;
}
