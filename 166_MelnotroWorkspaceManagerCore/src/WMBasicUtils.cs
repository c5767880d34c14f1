/*
 * Maps between workspace object kinds, their texts and their image indices. A kind is found from
 * its text by walking the TWorkspaceObjectId bounds over StringsForObjects, and a few other names
 * are handled afterwards. Schematic and PCB object ids map to image indices through switches;
 * unlisted ids and null objects get 72. Document kind descriptions come from the host client's
 * window kinds.
 */
using System;
using RT_Workspace;
using Rt_Schematic;
using RT_PCB;

namespace Melnotro.WorkspaceManager.Core
{
    public static partial class WMBasicUtils
    {
        /// <summary>
        /// The description of the host's window kind of that name (e.g. "Schematic"); an empty or
        /// unknown kind reads as "Document".
        /// </summary>
        public static string GetDescriptionForDocumentKind(string documentKind)
        {
            // A null client also gives "Document", because the null-conditional call yields null.
            var serverWindow = string.IsNullOrEmpty(documentKind) ? null : DXP.GlobalVars.Client?.GetWindowKindByName(documentKind);
            return serverWindow == null ? "Document" : serverWindow.GetWindowKindDescription();
        }

        /// <summary>
        /// Texts are compared in enum order and the first hit wins. A text listed twice, such as
        /// "Document", gives the lower of its two values when both lie in range.
        /// </summary>
        public static TWorkspaceObjectId GetObjectKindFromString(string value)
        {
            for (TWorkspaceObjectId kind = WMBasicTypes.TWorkspaceObjectIdFirst; kind <= WMBasicTypes.TWorkspaceObjectIdLast; kind++)
            {
                if (DXP.StringUtils.SameText(WMBasicTypes.StringsForObjects[(int)kind], value)) return kind;
            }

            // Reached only when no text in range matched. The value is upper-cased first, so
            // "board" gives eIdDocumentPCB. The three device names map to wmDevice, harness and
            // code entries map to eIdHarnessConnector, and null or anything else gives
            // eIdConnective.
            switch (value?.ToUpper())
            {
                case "TARGETBOARD":
                    return TWorkspaceObjectId.wmDevice;

                case "TARGETCHIP":
                    return TWorkspaceObjectId.wmDevice;

                case "DEVICE":
                    return TWorkspaceObjectId.wmDevice;

                case "BOARD":
                    return TWorkspaceObjectId.eIdDocumentPCB;
                case "HARNESS ENTRY":
                case "CODE ENTRY":
                    return TWorkspaceObjectId.eIdHarnessConnector;

                default:
                    return TWorkspaceObjectId.eIdConnective;
            }
        }

        public static int GetImageIndexFromSchematicObject(ISch_GraphicalObject schGraphicalObject)
        {
            // A null object gets 72, the same fallback as an unlisted id.
            if (schGraphicalObject == null) return 72;

            return GetImageIndexFromSchematicObject(schGraphicalObject.GetState_ObjectId());
        }

        /// <summary>
        /// Several ids share an image; wires, labels and net labels all give 1. Schematic documents
        /// and libraries take their image from DMObjectHelper for the document kinds SCH and
        /// SCHLIB.
        /// </summary>
        public static int GetImageIndexFromSchematicObject(Rt_Schematic.TObjectId objectId)
        {
            switch (objectId)
            {
                case Rt_Schematic.TObjectId.eBusBendMarker: return 24;
                case Rt_Schematic.TObjectId.eHarness: return 71;
                case Rt_Schematic.TObjectId.eWire: return 1;
                case Rt_Schematic.TObjectId.eImage: return 34;
                case Rt_Schematic.TObjectId.ePort: return 18;
                case Rt_Schematic.TObjectId.eLabel: return 1;
                case Rt_Schematic.TObjectId.eNetLabel: return 1;
                case Rt_Schematic.TObjectId.eParameter: return 92;
                case Rt_Schematic.TObjectId.eNoERC: return 22;
                case Rt_Schematic.TObjectId.eHyperlink: return 260;
                case Rt_Schematic.TObjectId.eNoConnector: return 22;
                case Rt_Schematic.TObjectId.ePowerPort: return 20;
                case Rt_Schematic.TObjectId.eSignalHarness: return 20;
                case Rt_Schematic.TObjectId.eBlanket: return 24;
                case Rt_Schematic.TObjectId.eCompileMask: return 24;
                case Rt_Schematic.TObjectId.ePowerObject: return 24;
                case Rt_Schematic.TObjectId.eBasicFrame: return 4;
                case Rt_Schematic.TObjectId.eTextFrame: return 4;
                case Rt_Schematic.TObjectId.ePolyline: return 19;
                case Rt_Schematic.TObjectId.eHarnessEntry: return 17;
                case Rt_Schematic.TObjectId.eBus: return 16;
                case Rt_Schematic.TObjectId.ePin: return 14;
                case Rt_Schematic.TObjectId.ePowerObject_or_ePort: return 13;
                case Rt_Schematic.TObjectId.eTemplate: return 91;
                case Rt_Schematic.TObjectId.eEllipticalArc: return 3;
                case Rt_Schematic.TObjectId.eSchDocument: return DMObjectHelper.GetImageIndexFromDocumentKind("SCH");
                case Rt_Schematic.TObjectId.eSchLib: return DMObjectHelper.GetImageIndexFromDocumentKind("SCHLIB");
                case Rt_Schematic.TObjectId.eTable: return 155;
                case Rt_Schematic.TObjectId.eCluster: return 153;
                case Rt_Schematic.TObjectId.eRoundRectangle: return 3;

                default:
                    return 72;
            }
        }

        public static int GetImageIndexFromPcbObject(IPCB_Primitive pcbPrimitive)
        {
            if (pcbPrimitive == null) return 72;

            return GetImageIndexFromPcbObject(pcbPrimitive.GetState_ObjectID());
        }

        /// <summary>
        /// Declared as an extension method, so it can also be called as
        /// objectId.GetImageIndexFromPcbObject(). Arcs and tracks share 41, regions get 4, polygons
        /// 20, and every other PCB id gets 72.
        /// </summary>
        public static int GetImageIndexFromPcbObject(this RT_PCB.TObjectId objectId)
        {
            switch (objectId)
            {
                case RT_PCB.TObjectId.eArcObject: return (41);
                case RT_PCB.TObjectId.eTrackObject: return (41);
                case RT_PCB.TObjectId.eRegionObject: return (4);
                case RT_PCB.TObjectId.ePolyObject: return (20);
                default: return 72;
            }
        }
    }
}
