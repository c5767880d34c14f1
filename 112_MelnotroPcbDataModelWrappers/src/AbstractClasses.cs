/*
 * Declares the callback delegate types and small enumerations that the wrapper namespace shares
 * for enumeration callbacks, per-item predicates, error reports and layer visits. No logic runs
 * here; these types only fix the signatures and value sets that other code passes around.
 */
#region

using System;
using RT_PCB;

#endregion

namespace Melnotro.Pcb.DataModel.Wrappers;

#region delegates

/// <summary>
/// The four coordinates are passed by reference, so a handler can read the current low and high
/// corners and overwrite any of them to give the object a custom rectangle.
/// </summary>
public delegate void OnGetState_CustomBoundingRectangle(ContainedObject containedObject,
                                                                        ref int lowX,
                                                        ref int lowY,
                                                        ref int highX,
                                                        ref int highY);

public delegate void ItemMethod(ContainedObject p);

public delegate bool ItemFuncMethod(ContainedObject p);

public delegate bool PrimMethodBoolean(Primitive p);

public delegate void PrimDataProcedure(Primitive p, object memento);

public delegate bool PredicateFunction(
    Primitive       p,
    string          aClassMember);

/// <summary>
/// Every parameter is out, so a handler must assign all four before it returns: a die pad GUID, a
/// 3D body GUID, a layer and a z offset.
/// </summary>
public delegate void EnumDiePadCallback(out Guid aDiePadGuid,
                                        out Guid a3DBodyGuid,
                                        out TV7_LayerWrapper layer,
                                out int zOffset);

public delegate bool ViolationFilterRefFunc(Violation aViol);

/// <summary>
/// The sender arrives as a pointer-sized integer, not as a managed object reference.
/// </summary>
public delegate void PCBExpressionErrorEvent(nint sender, int aRow, int aCol, string anErrorMsg);

public delegate void LayerProc(TV7_LayerWrapper aLayer);

public delegate void OnChangeFunc(ConnectivityGraphDefs.TEvent          @event,
                                  ContainedObject                       edge,
                                                                                ConnectivityGraphDefs.TNode node);

/// <summary>
/// The stop flag is passed by reference so the handler can write a value back to its caller. The
/// missing-template, primitive and use-field callbacks below follow the same pattern.
/// </summary>
public delegate void EnumViaTemplateProc(nint aTemplate, ref bool stop);

public delegate void EnumMissingViaTemplateProc(string aTemplateGUID, string aTemplateName, ref bool stop);

public delegate void GapByLayerRuleEnumProc(Rule aRule, TGapByLayerInfoKey aLayerInfo);

public delegate void PrimitiveEnumCallBack(Primitive aPrim, ref bool aAbort);

public delegate void LayerObjectProc(LayerObject layerObj);

public delegate bool LayerObjectFilter(LayerObject aLayer);

public delegate void EnumUseFieldProc(out TClassificationField field, ref bool cancel);

public delegate void MatrixRuleEnumProc(ClearanceGapByLayerConstraint aRule,
                                        string aRowName,
                                        TMatrixItemType aRowType,
                                        string aColName,
                                        TMatrixItemType aColType);

#endregion

#region narrow down types

/// <summary>
/// Members take implicit values from 0 in declaration order, as in every enumeration below, so
/// inserting or reordering members changes the number that any stored or exchanged value refers to.
/// </summary>
public enum RigidAndRootResult
{
    rrRigidRoot,
    rrRigidChild,
    rrOther,
}

public enum SelectionFilter
{
    eIgnoreSelection,
    eSelectedObjects,
    eNonSelecedObjects,
}

public enum TextAutopositionColumnType
{
    ctManual,
    ctLeft,
    ctCenter,
    ctRight,
}

public enum TextAutopositionRowType
{
    rtManual,
    rtTop,
    rtCenter,
    rtBottom,
}

public enum TextType
{
    ttStrokeFont,
    ttTTF,
    ttTTFInvertedRectangle,
    ttBarCode,
}

public enum NetAction
{
    eNetAction_Default,
    eNetAction_NoRoute,
    eNetAction_Locked,
    eNetAction_FanoutRoute,
    eNetAction_FanoutPlane,
    eNetAction_Route,
}

public enum HoleSymbol
{
    eDrawingSquare,
    eDrawingCircle,
    eDrawingTriangle,
    eDrawing6Star,
    eDrawing4Star,
    eDrawingCross,
    eDrawingX,
    eDrawingDiamond,
    eDrawingSquareA,
    eDrawingCircleA,
    eDrawingTriangleA,
    eDrawing6StarA,
    eDrawing4StarA,
    eDrawingCrossA,
    eDrawingXA,
    eDrawingDiamondA,
}

#endregion
