/*
 * Byte enum of twenty object kinds. Only okUnknown has an explicit value, so the others count up
 * from 1 to okFace at 19.
 */
namespace RT_MBA.Types;

/// <summary>
/// Kind of MBA objects.
/// </summary>
public enum TMBAObjectKind : byte {
    okUnknown = 0,
    /// <summary>
    /// Numbering is implicit, so a member inserted here shifts every later value by one, such as
    /// okPin from 14 to 15.
    /// </summary>
    okDocument,
    okSceneObject,
    okMesh,
    okPart,
    okComponent,
    okFootprint,
    okBoard,
    okBoardLayer,
    okBody3D,
    okNet,
    okNetClass,
    okConnection,
    okPhysicalConnection,
    okPin,
    okPad,
    okPinMapping,
    okMate,
    okMatingItem,
    okFace
};

/// <summary>
/// MBA object definition.
/// </summary>
public static class TMBAObjectKindConsts {
    public const TMBAObjectKind First = TMBAObjectKind.okUnknown;
    public const TMBAObjectKind Last = TMBAObjectKind.okFace;
};
