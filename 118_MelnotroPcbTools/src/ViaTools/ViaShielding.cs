/*
 * Routes PCB board commands for via shielding and via fencing to manager objects that are built
 * fresh for each call around a board wrapper. The fencing commands always go to ViaFencingManager.
 * Reapplying changes picks between the two managers through a product feature flag.
 * ViaShieldingManager reads a Mode parameter and either removes shielding or builds a new
 * shielding smart union. To build one, it seeds the union's net and objects from the current
 * selection, lets the user edit the options, runs a placer, and registers the union only when
 * placement filled it.
 */
using RT_ClientServerInterface;
using RT_ParameterList;
using RT_PCB;
using System;
using System.Collections.Generic;
using Melnotro.Pcb.DataModel.Wrappers.Common;
using Melnotro.Pcb.Tools.ViaTools.Fencing;
using Melnotro.Pcb.Tools.Common;
using Melnotro.Pcb.DataModel.Common;

namespace Melnotro.Pcb.Tools.ViaTools
{
    public static class ViaShielding
    {
        /// <summary>
        /// The parameter list is cast with as, so a list that is not an IWideParameterList reaches
        /// Run as null.
        /// </summary>
        public static void Tools_ApplyViaShielding(Melnotro.Pcb.DataModel.Wrappers.Board aBoard, IServerDocumentView aView, IParameterList aParameters)
            => new ViaShieldingManager(aBoard).Run(aView, aParameters as IWideParameterList);

        /// <summary>
        /// Both managers receive the same union index. The AdvancedViaFencing feature decides
        /// whether the fencing manager or the shielding manager below re-places the union.
        /// </summary>
        public static void Tools_ApplyViaShieldingChanges(Melnotro.Pcb.DataModel.Wrappers.Board aBoard, int argUnionIndex)
        {
            if (DataModel.ProductFeatures.PCB.AdvancedViaFencing)
            {
                new Fencing.ViaFencingManager(aBoard).ApplyViaShieldingChanges(argUnionIndex);
            }
            else
                new ViaShieldingManager(aBoard).ApplyViaShieldingChanges(argUnionIndex);
        }

        /// <summary>
        /// Like the two entries after it, this creates a new ViaFencingManager and passes the view
        /// and the parameters cast with as.
        /// </summary>
        public static void Tools_RunViaFencingShielding(Melnotro.Pcb.DataModel.Wrappers.Board aBoard, IServerDocumentView aView, IParameterList aParameters)
            => new ViaFencingManager(aBoard).RunShielding(aView, aParameters as IWideParameterList);

        public static void Tools_ApplyViaFencingShielding(Melnotro.Pcb.DataModel.Wrappers.Board aBoard, IServerDocumentView aView, IParameterList aParameters)
            => new ViaFencingManager(aBoard).ApplyShielding(aView, aParameters as IWideParameterList);

        public static void Tools_CancelViaFencingShielding(Melnotro.Pcb.DataModel.Wrappers.Board aBoard, IServerDocumentView aView, IParameterList aParameters)
            => new ViaFencingManager(aBoard).CancelViaFencing(aView, aParameters as IWideParameterList);
    }

    /// <summary>
    /// Keeps no state between commands beyond the board it was built for, so each command entry
    /// creates its own instance.
    /// </summary>
    public class ViaShieldingManager
    {
        public enum ViaShieldingMode
        {
            Add,      // флудинг (создание или реапликация экрана)
            Remove    // удаление
        }

        /// <summary>
        /// Resolved once in the constructor; every later method uses these without null checks.
        /// </summary>
        private readonly IPCB_ServerInterface pcbServerInterface;
        private readonly PCBInterfaces.IPCB_Board2 iBoard2;
        private readonly Melnotro.Pcb.DataModel.Wrappers.Board board;

        /// <summary>
        /// Throws ArgumentNullException when the board is null, when the global PCB server is
        /// absent, or when the wrapper cannot be resolved to an IPCB_Board2.
        /// </summary>
        public ViaShieldingManager(Melnotro.Pcb.DataModel.Wrappers.Board board)
        {
            if (board == null) throw new ArgumentNullException(nameof(board));

            this.board = board;
            this.pcbServerInterface = global::PCB.GlobalVars.PCBServer;
            if (pcbServerInterface == null) throw new ArgumentNullException(nameof(pcbServerInterface));

            this.iBoard2 = Melnotro.Pcb.DataModel.Wrappers.Common.Utils.GetIPCBBoard(board);
            if (iBoard2 == null) throw new ArgumentNullException("iBoard2");
        }

        /// <summary>
        /// Only a Mode value equal to "RemoveShielding", ignoring case, selects Remove. For
        /// example, "removeshielding" gives Remove, while a missing Mode or "Add" gives Add.
        /// </summary>
        private static ViaShieldingMode GetModeFromParameters(IWideParameterList parameters)
        {
            if (parameters.GetState_Parameter("Mode", out string mode) && string.Equals(mode, "RemoveShielding", StringComparison.OrdinalIgnoreCase))
            {
                return ViaShieldingMode.Remove;
            }
            return ViaShieldingMode.Add;
        }

        /// <summary>
        /// Scans every union on the board, skips the ones that are not shielding unions, and
        /// returns the first whose options net equals the given net by ==. A null net returns null
        /// without scanning.
        /// </summary>
        private static IPCB_ViaShieldingSU? GetViaShieldingSUByNet(IPCB_Net? net, PCBInterfaces.IPCB_Board2 board)
        {
            if (net is null)
                return null;

            int shieldCount = board.UnionManager_ItemsCount();  
            for (int i = 0; i < shieldCount; i++)
            {
                if (board.UnionManager_GetItem(i) is IPCB_ViaShieldingSU vss)
                {
                    var existingNet = vss.GetState_Options().GetState_Net();
                    if (existingNet is not null && existingNet == net)
                    {
                        return vss;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first shielding union whose object list contains p. The work grows with the
        /// number of unions times their object counts.
        /// </summary>
        private static IPCB_ViaShieldingSU? GetViaShieldingSUByPrimitive(IPCB_Primitive? p, PCBInterfaces.IPCB_Board2 board)
        {
            if (p is null)
                return null;

            int shieldCount = board.UnionManager_ItemsCount();
            for (int i = 0; i < shieldCount; i++)
            {
                if (board.UnionManager_GetItem(i) is IPCB_ViaShieldingSU vss)
                {
                    var options = vss.GetState_Options();
                    int objCount = options.GetState_ObjectCount();
                    for (int j = 0; j < objCount; j++)
                    {
                        if(options.GetState_Objects(j) == p)
                        { 
                            return vss; 
                        }
                    }
                }
            }
            return null;
        }

        private void DoFloodNet(IServerDocumentView aView)
        {
            // The template union is created unregistered, and its options are loaded from the
            // options reader before the selection adjusts them.
            IPCB_ViaShieldingSU iTemplateConfigurator = (IPCB_ViaShieldingSU)pcbServerInterface.PCBAdditionalObjectFactory()
                .CreateSmartUnion(TSmartUnionObjectType.eShieldingSmartUnion, null);
            iTemplateConfigurator.SetState_Board(iBoard2);
            IPCB_ViaShieldingOptions options = iTemplateConfigurator.GetState_Options();
            options.Import_FromOptionsReader();

            var targetPrims = new List<IPCB_Primitive>();
            // Keeps selected arcs, pads, vias, tracks, fills, polygons and regions that no
            // shielding union lists. It also drops any whose net already has a shielding union. A
            // primitive with no net passes the net check, because a null net yields null.
            int selCount = iBoard2.GetState_SelectecObjectCount(); 
            for (int i = 0; i < selCount; i++)
            {
                IPCB_Primitive p = iBoard2.GetState_SelectecObject(i);

                bool matched = p.GetState_ObjectID() switch
                {
                    TObjectId.eArcObject or
                    TObjectId.ePadObject or
                    TObjectId.eViaObject or
                    TObjectId.eTrackObject or
                    TObjectId.eFillObject or
                    TObjectId.ePolyObject or
                    TObjectId.eRegionObject => true,
                    _ => false
                };

                if (matched && GetViaShieldingSUByPrimitive(p, iBoard2) is null && GetViaShieldingSUByNet(p.GetState_Net(), iBoard2) is null)
                {
                    targetPrims.Add(p);
                }
            }

            // The first kept primitive decides the net. For example, selecting an unshielded track
            // on net A and then a via on net B sets net A.
            if (targetPrims.Count > 0)
            {
                options.SetState_Net(targetPrims[0].GetState_Net());
            }
            else if (iBoard2.GetState_SelectecObjectCount() > 0)
            {
                // When every selection was filtered out, a first selected object of a listed type
                // still presets its net, even if that net is already shielded. No objects are
                // added in that case.
                IPCB_Primitive p = iBoard2.GetState_SelectecObject(0);

                bool matched = p.GetState_ObjectID() switch
                {
                    TObjectId.eArcObject or
                    TObjectId.ePadObject or
                    TObjectId.eViaObject or
                    TObjectId.eTrackObject or
                    TObjectId.eFillObject or
                    TObjectId.ePolyObject or
                    TObjectId.eRegionObject => true,
                    _ => false
                };

                if (matched)
                {
                    options.SetState_Net(p.GetState_Net());
                }
            }

            // Only the filtered primitives become union objects, and their nets may differ from
            // the options net.
            foreach (var prim in targetPrims)
            {
                options.AddObject(prim);
            }

            // Nothing further happens unless the user accepts the options. After a cancel, the
            // template stays unregistered and the board is unchanged.
            if (iBoard2.GetState_UIManager().ViaShielding_ImportInterfacedOptionsFromUser(iTemplateConfigurator, aView))
            {
                bool doIt = true;
                IPCB_Net? targetNet = options.GetState_Net();

                if (targetNet is not null)
                {
                    // In multiple-objects mode, existing shielding on the net is not looked up, so
                    // no replacement prompt appears.
                    if (!options.GetState_MultipleObjects())
                    {
                        IPCB_ViaShieldingSU? existingSU = GetViaShieldingSUByNet(targetNet, iBoard2);
                        if (existingSU is not null)
                        {
                            // Yes removes the existing union by its index before placement. No
                            // clears doIt, so nothing is placed.
                            if (DXP.Utils.ConfirmNoYes("Net " + targetNet.GetState_Name() + " has shielding. Do you want replace?"))
                            {
                                iBoard2.ViaShielding_PerformRemoveByIndex(existingSU.GetState_UnionIndex());
                            }
                            else
                            {
                                doIt = false;
                            }
                        }
                    }

                    if (doIt)
                    {
                        // The template via's union index is set to 0 only while the options are
                        // written back, then restored. The stored options therefore carry index 0
                        // instead of this union's index.
                        IPCB_Via? viaElementSampleObj = options.GetState_TemplateVia();
                        int origIndex = viaElementSampleObj.GetState_UnionIndex();
                        viaElementSampleObj.SetState_UnionIndex(0);
                        options.Export_ToOptionsWriter();
                        viaElementSampleObj.SetState_UnionIndex(origIndex);

                        ViaShieldingPlacer placer = new ViaShieldingPlacer();

                        // The raw template union is wrapped and passed to the placer, which works
                        // on the same union that is checked afterwards.
                        placer.PlaceObjectsAroundNet(board, Melnotro.Pcb.DataModel.Common.Utils.ConvertPrimitive<Melnotro.Pcb.DataModel.Wrappers.Primitive>((IPCB_Primitive)iTemplateConfigurator) as Melnotro.Pcb.DataModel.Wrappers.ViaShieldingSU, true);

                        // Only a filled union is registered, rebuilt, added to the primary
                        // warehouse when not yet in the board, made the sole selection and
                        // redrawn. An unfilled union is simply dropped.
                        if (iTemplateConfigurator.GetState_IsFilled())
                        {
                            iBoard2.UnionManager_RegisterUnion(iTemplateConfigurator);
                            iTemplateConfigurator.RebuildAfterLoad();
                            if (!iTemplateConfigurator.GetState_InBoard())
                            {
                                iBoard2.RegisterWithPrimaryWarehouse(iTemplateConfigurator);
                            }
                            iBoard2.SelectedObjects_Clear();
                            iBoard2.SelectedObjects_Add(iTemplateConfigurator);
                            iBoard2.ViewManager_GraphicallyInvalidatePrimitive(iTemplateConfigurator);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removal is left entirely to the board's own routine, and the view goes unused.
        /// </summary>
        private void DoRemove(IServerDocumentView aView) => iBoard2.ViaShielding_PerformRemove();

        /// <summary>
        /// Add floods a net and Remove deletes shielding, with the choice coming only from the Mode
        /// parameter.
        /// </summary>
        public void Run(IServerDocumentView aView, IWideParameterList aParameters)
        {
            switch (GetModeFromParameters(aParameters))
            {
                case ViaShieldingMode.Add:
                    DoFloodNet(aView);
                    break;
                case ViaShieldingMode.Remove:
                    DoRemove(aView);
                    break;
            }
        }

        /// <summary>
        /// Does nothing when the index holds no shielding union. Otherwise it removes the union
        /// with false, and re-places it into the same wrapper when options and net are set. If that
        /// placement leaves it unfilled, it removes the union again with true. Without options or a
        /// net, only the first removal runs.
        /// </summary>
        public void ApplyViaShieldingChanges(int argUnionIndex)
        {
            var vss = board.UnionManager.GetSmartUnionByIndex(argUnionIndex) as Melnotro.Pcb.DataModel.Wrappers.ViaShieldingSU;
            if (vss == null) return;

            Melnotro.Pcb.Tools.Common.Utils.PerformRemoveUnionByIndex(board, argUnionIndex, false);

            if (vss.Options != null && vss.Options.Net != null)
            {
                ViaShieldingPlacer placer = new ViaShieldingPlacer();
                placer.PlaceObjectsAroundNet(board, vss, true);

                if (!vss.IsFilled)
                {
                    Melnotro.Pcb.Tools.Common.Utils.PerformRemoveUnionByIndex(board, argUnionIndex, true);
                }
            }
        }
    }
}
