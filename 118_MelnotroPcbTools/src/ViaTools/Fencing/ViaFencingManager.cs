/*
 * Drives the via stitching and via shielding tools on one board. The Run methods create a smart
 * union, load its saved options, give it a fresh union ID, register it, and open the interactive
 * properties panel aimed at that ID. When the panel applies or cancels, the Apply and Cancel
 * methods get the same ID back in the TargetObject parameter. They look the union up again and
 * either place vias and select the result, or drop the union. The ApplyChanges methods re-run
 * placement for a union that already exists, and every method works on the one board given to the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Melnotro.Pcb.DataModel.Wrappers;
using Melnotro.Pcb.Tools.Common;
using DXP;
using RT_ClientServerInterface;
using RT_ParameterList;
using RT_PCB;

namespace Melnotro.Pcb.Tools.ViaTools.Fencing;

public class ViaFencingManager
{
    /// <summary>
    /// The panel command, the Apply methods and the Cancel method share this key, and the union ID
    /// travels under it.
    /// </summary>
    private const string TargetObjectParameter = "TargetObject";
    private const string IsPlacingPrimitiveParameter = "IsPlacingPrimitive";

    private readonly Board board;
    
    public ViaFencingManager(Board board)
    {
        if (board == null) throw new ArgumentNullException(nameof(board));

        this.board = board;
    }

    /// <summary>
    /// Setup registers the union before the panel opens, so the panel's TargetObject points at a
    /// union that already exists.
    /// </summary>
    public void RunStitching(IServerDocumentView aView, IWideParameterList aParameters)
    {
        var viaStitching = new ViaStitchingSU();
        SetupStitching(viaStitching);
        ShowPropertiesPanel(viaStitching.UnionIndex);
    }

    public void RunShielding(IServerDocumentView aView, IWideParameterList aParameters)
    {
        var viaShielding = new ViaShieldingSU();
        SetupShielding(viaShielding);
        ShowPropertiesPanel(viaShielding.UnionIndex);
    }

    /// <summary>
    /// The union ID is read from TargetObject; a missing or non-numeric value, or an ID that is not
    /// a shielding union, ends the call with no change.
    /// </summary>
    public void ApplyShielding(IServerDocumentView aView, IWideParameterList aParameters)
    {
        // apply changes and start
        if (aParameters.GetState_Parameter(TargetObjectParameter, out var unionID) &&
            int.TryParse(unionID, out var unionIndex))
        {
            if (board.UnionManager.GetSmartUnionByID(unionIndex) is not ViaShieldingSU viaShieldingSu)
            {
                return;
            }

            // The duplicate-net check runs only for a single-net shielding with no constraint area
            // of more than three points; multi-object or area-bound shielding can coexist with
            // another one on the same net.
            if (viaShieldingSu.Options.Net != null && !viaShieldingSu.Options.MultipleObjects)
            {
                if (!HasConstraintArea(viaShieldingSu))
                {
                    var oldViaShieldingSU = GetViaShieldingByNet(viaShieldingSu, viaShieldingSu.Options.Net);
                    if (oldViaShieldingSU != null)
                    {
                        // Declining keeps the existing shielding and leaves without placing
                        // anything; accepting removes the old union before the new one is placed.
                        if (DXP.Utils.ConfirmNoYes("Net " + viaShieldingSu.Options.Net.Name +
                                                   " has shielding. Do you want replace?"))
                        {
                            Melnotro.Pcb.Tools.Common.Utils.PerformRemoveUnionByIndex(board, oldViaShieldingSU.UnionIndex, true);
                        }
                        else
                        {
                            return;
                        }
                    }
                }
            }

            // Save viaStitching internal parameter to Options, to avoid create many new objects (fix bug)
            Primitive vsPrim = viaShieldingSu.Options.TemplateVia;
            // UnionIndex is zeroed only for the export and restored right after, so the stored
            // options carry index 0 while the live template via keeps its union membership.
            var oldUnionIndex = vsPrim.UnionIndex;
            vsPrim.UnionIndex = 0;
            viaShieldingSu.Options.Export_ToOptionsWriter();
            vsPrim.UnionIndex = oldUnionIndex;

            var fencingPlacer = new ViaFencingShieldingPlacer();
            fencingPlacer.PlaceObjectsAroundNet(board, viaShieldingSu);

            // Only a shielding that received vias is rebuilt, added to the board if it is not
            // there yet, selected on its own and redrawn; otherwise the registered union is left
            // as it is.
            if (viaShieldingSu.IsFilled)
            {
                viaShieldingSu.RebuildAfterLoad();


                if (!viaShieldingSu.InBoard())
                {
                    board.RegisterWithPrimaryWarehouse(viaShieldingSu);
                }

                board.SelectedObjects.Clear();
                board.SelectedObjects.Add(viaShieldingSu);
                board.ViewManager.GraphicallyInvalidatePrimitive(viaShieldingSu);
            }
        }
    }

    public void ApplyStitching(IServerDocumentView aView, IWideParameterList aParameters)
    {
        // apply changes and start
        if (aParameters.GetState_Parameter(TargetObjectParameter, out var unionID) &&
            int.TryParse(unionID, out var unionIndex))
        {
            if (board.UnionManager.GetSmartUnionByID(unionIndex) is not ViaStitchingSU viaStitchingSU)
            {
                return;
            }

            //Save viaStitching internal parameter to Options, to avoid create many new objects (fix bug)
            Primitive vsPrim = viaStitchingSU.Options.TemplateVia;
            var oldUnionIndex = vsPrim.UnionIndex;
            vsPrim.UnionIndex = 0;
            viaStitchingSU.Options.Export_ToOptionsWriter();
            vsPrim.UnionIndex = oldUnionIndex;

            var stitchingPlacer = new ViaFencingStitchingPlacer(board, viaStitchingSU);
            // The PerformFlood result plays the role that IsFilled plays for shielding: false
            // skips the rebuild, registration, selection and redraw.
            if (stitchingPlacer.PerformFlood())
            {
                viaStitchingSU.RebuildAfterLoad();

                if (!viaStitchingSU.InBoard())
                {
                    board.RegisterWithPrimaryWarehouse(viaStitchingSU);
                }

                board.SelectedObjects.Clear();
                board.SelectedObjects.Add(viaStitchingSU);
                board.ViewManager.GraphicallyInvalidatePrimitive(viaStitchingSU);
            }
        }
    }

    public void CancelViaFencing(IServerDocumentView aView, IWideParameterList aParameters)
    {
        if (aParameters.GetState_Parameter(TargetObjectParameter, out var unionID) &&
            int.TryParse(unionID, out var unionIndex))
        {
            var union = board.UnionManager.GetSmartUnionByID(unionIndex);
            // The union is taken off the dynamic primitive display before it is deregistered,
            // using the ID that the Run method generated.
            board.PrimChangesNotify.RemoveDynamicPrimitive(Melnotro.Pcb.DataModel.Wrappers.Common.Utils.ConvertPrimitive(union));
            board.UnionManager.DeRegisterUnion(unionIndex);
        }
    }

    public void ApplyViaShieldingChanges(int argUnionIndex)
    {
        var viaShield = board.UnionManager.GetSmartUnionByIndex(argUnionIndex) as ViaShieldingSU;
        if (viaShield == null)
        {
            return;
        }

        // The union's existing content is removed with the flag false, then vias are placed again
        // from its current options. If that yields nothing, the second removal with true discards
        // the union. Placement only happens when the options name a net or multiple objects.
        Melnotro.Pcb.Tools.Common.Utils.PerformRemoveUnionByIndex(board, argUnionIndex, false);

        if (viaShield.Options != null)
        {
            if (viaShield.Options.MultipleObjects ||
                viaShield.Options.Net != null)
            {
                // The template via is tied to this union again before placing, because the apply
                // paths export the options with its index at 0.
                viaShield.Options.TemplateVia.UnionIndex = argUnionIndex;
                var fencingPlacer = new ViaFencingShieldingPlacer();
                fencingPlacer.PlaceObjectsAroundNet(board, viaShield);

                if (!viaShield.IsFilled)
                {
                    Melnotro.Pcb.Tools.Common.Utils.PerformRemoveUnionByIndex(board, argUnionIndex, true);
                }
            }
        }
    }

    public void ApplyViaStitchingChanges(int argUnionIndex)
    {
        var viaStitching = board.UnionManager.GetSmartUnionByIndex(argUnionIndex) as ViaStitchingSU;
        if (viaStitching == null)
        {
            return;
        }

        // Unlike shielding, the stitching union is not cleared first, and the flood result is not
        // checked.
        var stitchingPlacer = new ViaFencingStitchingPlacer(board, viaStitching);
        stitchingPlacer.PerformFlood();
    }

    /// <summary>
    /// With no client or view this returns silently, which leaves the union registered but opens no
    /// panel. For union 42 the options read
    /// Action=Show|SetFocus=True|FocusToOriginalDoc=False|TargetObject=42|IsPlacingPrimitive=True.
    /// </summary>
    private void ShowPropertiesPanel(int unionIndex)
    {
        var client = GlobalVars.Client;
        if (client == null)
        {
            return;
        }

        var view = client.GetCurrentView();
        if (view == null)
        {
            return;
        }

        const string commandName = "InteractiveProperties:DisplayInteractivePropertiesPanel";
        var commandOptions = new StringBuilder("Action=Show");
        commandOptions.Append("|SetFocus=True");
        commandOptions.Append("|FocusToOriginalDoc=False");
        commandOptions.Append($"|{TargetObjectParameter}={unionIndex}");
        commandOptions.Append("|IsPlacingPrimitive=True");

        DXP.Utils.MessageRouterSendCommandToModule(commandName, commandOptions, view);
    }

    /// <summary>
    /// Sets up via shielding for the current board, settings and parameters
    /// </summary>
    private void SetupShielding(ViaShieldingSU viaShielding)
    {
        viaShielding.SetState_Board(board);
        viaShielding.Options.Import_FromOptionsReader();
        
        // MultipleObjects starts false and turns true only when the selection holds at least one
        // arc, track, pad, via, fill, polygon or region; other selected kinds are ignored. The net
        // comes from the first collected object, even if later ones are on other nets.
        viaShielding.Options.MultipleObjects = false;
        viaShielding.UnionIndex = board.TrivialUnionManager.GenerateUnionID(TUnionTypeID.eUnionTypeID_ViaShielding);
        board.UnionManager.RegisterUnion(viaShielding);

        var objects = new List<Primitive>();

        for (var i = 0; i < board.SelectedObjects.Count(); i++)
        {
            switch (board.SelectedObjects.At(i).ObjectID)
            {
                case TObjectId.eArcObject:
                case TObjectId.eTrackObject:
                case TObjectId.ePadObject:
                case TObjectId.eViaObject:
                case TObjectId.eFillObject:
                case TObjectId.ePolyObject:
                case TObjectId.eRegionObject:
                    objects.Add(board.SelectedObjects.At(i));
                    break;
            }
        }

        if (objects.Count > 0)
        {
            viaShielding.Options.MultipleObjects = true;
            viaShielding.Options.Net = (Net)objects[0].vNet;
        }

        foreach (var obj in objects)
        {
            viaShielding.Options.Objects.Insert(obj);
        }
    }

    private void SetupStitching(ViaStitchingSU viaStitching)
    {
        viaStitching.SetState_Board(board);
        viaStitching.Options.Import_FromOptionsReader();
        viaStitching.UnionIndex = board.TrivialUnionManager.GenerateUnionID(TUnionTypeID.eUnionTypeID_ViaStitching);

        board.UnionManager.RegisterUnion(viaStitching);
    }

    /// <summary>
    /// Scans every union on the board and returns the first other shielding with the same net and
    /// the same FillInnerArea setting, or null. The current union is skipped so it never matches
    /// itself.
    /// </summary>
    private ViaShieldingSU? GetViaShieldingByNet(ViaShieldingSU currentShielding, Net net)
    {
        if (net == null)
        {
            return null;
        }

        for (var i = 0; i < board.UnionManager.Items_Count(); i++)
        {
            if (board.UnionManager.GetItemsByIndex(i) is ViaShieldingSU viaShield)
            {
                var viaShieldNet = viaShield.Options.Net;
                if (viaShieldNet != null && viaShieldNet == net && viaShield != currentShielding)
                {
                    if (viaShield.Options.FillInnerArea == currentShielding.Options.FillInnerArea)
                    {
                        return viaShield;
                    }
                }
            }
        }

        return null;
    }

    // For multiple objects or a net a constraint area can only be defined when
    // the constraint area has more than 3 points. 
    private bool HasConstraintArea(ViaShieldingSU viaShielding)
    {
        // For example, a constraint area with 3 points returns false and one with 4 returns true;
        // a shielding with no constraint area also returns false.
        if (!viaShielding.IsConstraintArea) return false;
        if (viaShielding.Options.ConstraintArea.PointCount <= 3) return false;
        return true;
    }
}
