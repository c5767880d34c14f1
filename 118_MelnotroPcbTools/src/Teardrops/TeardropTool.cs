/*
 * Entry points for the teardrop commands on a board. Each public Tools_ method passes straight
 * through to a private helper, which creates a fresh teardrop builder for the board and calls one
 * operation on it. Adding teardrops runs the builder between BeginModify and EndModify. The
 * removal helpers skip library boards, run the builder in silent mode and call FlushFilletList
 * after removing.
 */
using System;
using static Melnotro.Pcb.Common.BaseGeometry;
using Melnotro.Pcb.DataModel.Wrappers;
using RT_PCB;
using RT_PCB.UndoRedo;
using RT_Settings;
using RT_Design.Document;
using RT_Design.Document.Format;
using RT_Component.Generic;
using RT_Math;
using RT_PCB.Algorithms;
using RT_ParameterList;

namespace Melnotro.Pcb.Tools.Teardrops;

public static partial class TeardropTool
{
    public static void Tools_TearDrops(Board aBoard, IParameterList aParameters)
    {
        TearDrops(aBoard, aParameters);
    }

    public static void Tools_ShowTearDropsForNet(Board aBoard, Group aNet, bool aShow = true)
    {
        ShowTearDropsForNet(aBoard, aNet, aShow);
    }

    public static void Tools_RemoveTearDropsFromPadVia(Board aBoard, Primitive aPadVia)
    {
        RemoveTearDropsFromPadVia(aBoard, aPadVia);
    }

    public static void Tools_RemoveTearDropsFromComponent(Board aBoard, Primitive aComponent)
    {
        RemoveTearDropsFromComponent(aBoard, aComponent);
    }

    public static void Tools_RemoveTearDropsFromConnectedTracks(Board aBoard, Primitive aPrimitive)
    {
        RemoveTearDropsFromConnectedTracks(aBoard, aPrimitive);
    }

    public static void Tools_RemoveTearDropsFromTouch(Board aBoard, Primitive aPrimitive)
    {
        RemoveTearDropsFromTouch(aBoard, aPrimitive);
    }

    public static void Tools_RemoveTearDropsOnSelected(Board aBoard)
    {
        RemoveTearDropsOnSelected(aBoard);
    }

    /// <summary>
    /// The builder is created without parameters and run directly, without the BeginModify and
    /// EndModify pair that surrounds adding teardrops.
    /// </summary>
    public static void Tools_RemoveDropsViolation(Board aBoard)
    {
        TeardropBuilder.TTeardropBuilder fTeardropBuilder = new TeardropBuilder.TTeardropBuilder(aBoard, null);
        fTeardropBuilder.RemoveDropsViolation();
    }

    /// <summary>
    /// Only this helper hands the caller's parameters to the builder; every other helper passes
    /// null.
    /// </summary>
    static void TearDrops(Board aBoard, IParameterList aParameters)
    {
        // begin modify
        aBoard.BeginModify(true);

        // run teardrops
        TeardropBuilder.TTeardropBuilder fTeardropBuilder = new TeardropBuilder.TTeardropBuilder(aBoard, aParameters);
        fTeardropBuilder.Execute();

        // end modify
        aBoard.EndModify(IntPtr.Zero);
    }

    /// <summary>
    /// Returns at once when the net or the board is null, before a builder is created.
    /// </summary>
    static void ShowTearDropsForNet(Board aBoard, Group aNet, bool aShow = true)
    {
        if (aNet == null || aBoard == null)
            return;
        TeardropBuilder.TTeardropBuilder fTeardropBuilder = new TeardropBuilder.TTeardropBuilder(aBoard, null);
        fTeardropBuilder.SilentMode = true;
        fTeardropBuilder.ShowDropsForNet(aNet, aShow);
    }

    static void RemoveTearDropsFromPadVia(Board aBoard, Primitive aPadVia)
    {
        if (aBoard.IsLibrary)
            return;
        TeardropBuilder.TTeardropBuilder fTeardropBuilder = new TeardropBuilder.TTeardropBuilder(aBoard, null);
        fTeardropBuilder.SilentMode = true;
        fTeardropBuilder.RemoveDropsFromTouchingObjects(aPadVia, false);
        fTeardropBuilder.FlushFilletList();
    }

    static void RemoveTearDropsFromComponent(Board aBoard, Primitive aComponent)
    {
        if (aBoard.IsLibrary)
            return;
        TeardropBuilder.TTeardropBuilder fTeardropBuilder = new TeardropBuilder.TTeardropBuilder(aBoard, null);
        fTeardropBuilder.SilentMode = true;
        fTeardropBuilder.RemoveDropsFromComponent(aComponent);
        fTeardropBuilder.FlushFilletList();
    }

    static void RemoveTearDropsFromConnectedTracks(Board aBoard, Primitive aPrimitive)
    {
        if (aBoard.IsLibrary)
            return;
        TeardropBuilder.TTeardropBuilder fTeardropBuilder = new TeardropBuilder.TTeardropBuilder(aBoard, null);
        fTeardropBuilder.SilentMode = true;
        fTeardropBuilder.RemoveDropsFromConnectedTracks(aPrimitive);
        fTeardropBuilder.FlushFilletList();
    }

    /// <summary>
    /// For pads and vias, the teardrops touching them are removed; for tracks and arcs, those on
    /// connected tracks. Any other object type does nothing. Library boards return here before
    /// either branch, and the helpers called also check this.
    /// </summary>
    static void RemoveTearDropsFromTouch(Board aBoard, Primitive aPrimitive)
    {
        if (aBoard.IsLibrary)
            return;
        if (aPrimitive.ObjectID is TObjectId.ePadObject or TObjectId.eViaObject)
        {
            TeardropTool.RemoveTearDropsFromPadVia(aBoard, aPrimitive);
            return;
        }

        if (aPrimitive.ObjectID is TObjectId.eTrackObject or TObjectId.eArcObject)
        {
            TeardropTool.RemoveTearDropsFromConnectedTracks(aBoard, aPrimitive);
            return;
        }
    }
}
