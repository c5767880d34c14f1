/*
 * Writes multiboard assembly results into the host workspace's Messages panel: distance
 * measurements, collisions and errors, plus clearing and showing that panel. Each method gets the
 * workspace and its messages manager from GlobalVars and returns quietly if either is missing,
 * then wraps its changes in BeginUpdate and EndUpdate. Distance and collision reports look up each
 * item's part and component through the document, name a missing component "Board", and attach
 * detail lines and a parameter string built from the item data.
 */
using System.IO;
using DXP;
using RT_ClientServerInterface;
using CSharpPlugin.Parts.Distance;
using CSharpPlugin.Parts.Collisions;
using CSharpPlugin.PCBLoad;
using RT_MBA.Types;
using CSharpPlugin.Utils;

namespace CSharpPlugin.Panels.MessagesManager
{
    class MessagesManager
    {
        /// <summary>
        /// Reports one measurement. Distances are treated as metric and shown in the document's
        /// measurement system, with the other system in brackets.
        /// </summary>
        public static void AddDistanceInfo(DocumentViewInstance documentViewInstance, MeasureDistanceResult measureDistanceResult)
        {
            IDXPWorkSpace workSpace = GlobalVars.DXPWorkSpace;
            if (workSpace == null)
                return;

            IDXPMessagesManager messagesManager = workSpace.DM_MessagesManager();
            if (messagesManager == null)
                return;

            var mb = documentViewInstance.Document;

            // The FindPart result is used directly, so both superassembly UIDs must exist in the
            // document; a component UID with no match gives null and is shown as Board.
            PartDesignData sa1 = mb.FindPart(measureDistanceResult.ItemA.SuperassemblyUID);
            MBoardComponent comp1 = sa1.GetComponent(measureDistanceResult.ItemA.ComponentUID);
            PartDesignData sa2 = mb.FindPart(measureDistanceResult.ItemB.SuperassemblyUID);
            MBoardComponent comp2 = sa2.GetComponent(measureDistanceResult.ItemB.ComponentUID);

            string compsName = string.Format(@"'{0} : {1}'.'{2}' to '{3} : {4}'.'{5}'",
                sa1.PartType.ToFriendlyString(), sa1.DesignFileName, comp1 == null ? "Board" : comp1.GetComponentName(),
                sa2.PartType.ToFriendlyString(), sa2.DesignFileName, comp2 == null ? "Board" : comp2.GetComponentName());

            TMBAMeasurementSystem msys = documentViewInstance.Document.GetState_DataModel().GetMeasurementSystem();
            // Picks the opposite system for the bracketed value: metric gives imperial, and any
            // other value gives metric.
            TMBAMeasurementSystem msysOther = msys == TMBAMeasurementSystem.msMetric ? TMBAMeasurementSystem.msImperial : TMBAMeasurementSystem.msMetric;

            double measureDistance = measureDistanceResult.Distance;
            string measureDistanceMsg = string.Format("Distance = {0:0.000} {1} ({2:0.000} {3})",
                UnitsConverter.ConvertUnits(measureDistance, TMBAMeasurementSystem.msMetric, msys), msys.ToFriendlyString(),
                UnitsConverter.ConvertUnits(measureDistance, TMBAMeasurementSystem.msMetric, msysOther), msysOther.ToFriendlyString());

            // Axis deltas are absolute values, so swapping P0 and P1 does not change what is
            // shown.
            double xDelta = System.Math.Abs(measureDistanceResult.P1.X - measureDistanceResult.P0.X);
            string xDeltaMsg = string.Format("By X axis = {0:0.000} {1} ({2:0.000} {3})",
                UnitsConverter.ConvertUnits(xDelta, TMBAMeasurementSystem.msMetric, msys), msys.ToFriendlyString(),
                UnitsConverter.ConvertUnits(xDelta, TMBAMeasurementSystem.msMetric, msysOther), msysOther.ToFriendlyString());

            double yDelta = System.Math.Abs(measureDistanceResult.P1.Y - measureDistanceResult.P0.Y);
            string yDeltaMsg = string.Format("By Y axis = {0:0.000} {1} ({2:0.000} {3})",
                UnitsConverter.ConvertUnits(yDelta, TMBAMeasurementSystem.msMetric, msys), msys.ToFriendlyString(),
                UnitsConverter.ConvertUnits(yDelta, TMBAMeasurementSystem.msMetric, msysOther), msysOther.ToFriendlyString());

            double zDelta = System.Math.Abs(measureDistanceResult.P1.Z - measureDistanceResult.P0.Z);
            string zDeltaMsg = string.Format("By Z axis = {0:0.000} {1} ({2:0.000} {3})",
                UnitsConverter.ConvertUnits(zDelta, TMBAMeasurementSystem.msMetric, msys), msys.ToFriendlyString(),
                UnitsConverter.ConvertUnits(zDelta, TMBAMeasurementSystem.msMetric, msysOther), msysOther.ToFriendlyString());

            Point3D objCenter = Point3D.GetMiddlePoint(measureDistanceResult.P0, measureDistanceResult.P1);
            double distance = Point3D.GetDistance(measureDistanceResult.P0, measureDistanceResult.P1);
            // Invariant culture keeps '.' as the decimal mark so numbers cannot clash with the
            // comma separators: a midpoint (1.5, 2, 0) and distance 3 give "1.5,2,0,3," followed
            // by the document's GetFileName value. This distance is recomputed from the two
            // points, not taken from measureDistanceResult.Distance.
            string distrParams = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4}", objCenter.X, objCenter.Y, objCenter.Z, distance, documentViewInstance.Document.GetFileName());

            IDXPMessageItemDetails msgDetails = messagesManager.CreateMesssageItemDetails();
            {
                // The first detail line names both items, and the four indented lines give the
                // total distance and the per-axis deltas.
                _ = msgDetails.GetRootItem().AddSubItem("Distance between " + compsName, TDetailsTextFlags.DetailsTextFlag_None, "", "");
                _ = msgDetails.GetRootItem().AddSubItem("    " + measureDistanceMsg, TDetailsTextFlags.DetailsTextFlag_None, "", "");
                _ = msgDetails.GetRootItem().AddSubItem("    " + xDeltaMsg, TDetailsTextFlags.DetailsTextFlag_None, "", "");
                _ = msgDetails.GetRootItem().AddSubItem("    " + yDeltaMsg, TDetailsTextFlags.DetailsTextFlag_None, "", "");
                _ = msgDetails.GetRootItem().AddSubItem("    " + zDeltaMsg, TDetailsTextFlags.DetailsTextFlag_None, "", "");
            }

            string msgDescr = string.Format("{0}, {1}", compsName, measureDistanceMsg);

            messagesManager.BeginUpdate();
            // The message shows only the bare file name, while distrParams carries the unstripped
            // GetFileName value. The class "MBA 3D Distance" differs from the collision class, so
            // ClearCollisionsInfo does not remove these messages.
            messagesManager.AddMessage2("MBA 3D Distance", msgDescr, "Measurement", Path.GetFileName(documentViewInstance.Document.GetFileName()), "MultiBoardAssembly:Zoom", distrParams, (int)TMesssageStatusIconTypes.MicroStatusIcon_Information, false, "", "", msgDetails);
            messagesManager.EndUpdate();
        }

        public static void ClearDistancesInfo(DocumentViewInstance documentViewInstance)
        {
            IDXPWorkSpace workSpace = GlobalVars.DXPWorkSpace;
            if (workSpace == null)
                return;

            IDXPMessagesManager messagesManager = workSpace.DM_MessagesManager();
            if (messagesManager == null)
                return;

            var mb = documentViewInstance.Document;

            messagesManager.BeginUpdate();
            // Removes messages by the document's GetFileName value rather than by message class.
            messagesManager.ClearMessagesForDocument(mb.GetFileName());
            messagesManager.EndUpdate();
        }

        /// <summary>
        /// Reports one collision with a critical icon and, unlike the distance report, brings the
        /// Messages panel forward afterwards.
        /// </summary>
        public static void AddCollisionInfo(DocumentViewInstance documentViewInstance, Collision collision)
        {
            IDXPWorkSpace workSpace = GlobalVars.DXPWorkSpace;
            if (workSpace == null)
                return;

            IDXPMessagesManager messagesManager = workSpace.DM_MessagesManager();
            if (messagesManager == null)
                return;

            var mb = documentViewInstance.Document;

            PartDesignData sa1 = mb.FindPart(collision.ItemA.SuperassemblyUID);
            MBoardComponent comp1 = sa1.GetComponent(collision.ItemA.ComponentUID);
            PartDesignData sa2 = mb.FindPart(collision.ItemB.SuperassemblyUID);
            MBoardComponent comp2 = sa2.GetComponent(collision.ItemB.ComponentUID);

            var part1Text = string.Format(@"Part1 object - {0}", comp1 == null ? "Board" : comp1.GetComponentName());
            var part2Text = string.Format(@"Part2 object - {0}", comp2 == null ? "Board" : comp2.GetComponentName());
            // Packs both items as superassembly,component pairs between '|' separators, with a
            // scope prefix first and the document file name last; UIDs a, b, c, d give
            // Scope=MessagesManager|a,b|c,d| followed by the file name.
            var altParams = string.Format("Scope=MessagesManager|{0},{1}|{2},{3}|{4}", collision.ItemA.SuperassemblyUID, collision.ItemA.ComponentUID, collision.ItemB.SuperassemblyUID, collision.ItemB.ComponentUID, documentViewInstance.Document.GetFileName());

            IDXPMessageItemDetails msgDetails = messagesManager.CreateMesssageItemDetails();
            {
                // The first detail line is highlighted yellow and the second is indented under it.
                _ = msgDetails.GetRootItem().AddSubItem(part1Text, TDetailsTextFlags.DetailsTextFlag_BackgroundYellow, "", "");
                _ = msgDetails.GetRootItem().AddSubItem("    " + part2Text, TDetailsTextFlags.DetailsTextFlag_None, "", "");
            }

            var msgDescr = string.Format("Collision between part1 {0} : {1} and part2 {2} : {3}. Intersection", sa1.PartType.ToFriendlyString(), sa1.DesignFileName, sa2.PartType.ToFriendlyString(), sa2.DesignFileName);
            TMesssageStatusIconTypes messageIconType = TMesssageStatusIconTypes.MicroStatusIcon_Critical;

            messagesManager.BeginUpdate();
            // The class "MBA collision" must match the string ClearCollisionsInfo clears by, or
            // these messages would no longer be removed there.
            messagesManager.AddMessage2("MBA collision", msgDescr, "MBA", Path.GetFileName(documentViewInstance.Document.GetFileName()), "MultiBoardAssembly:ZoomToFit", altParams, (int)messageIconType, false, "", "", msgDetails);
            messagesManager.EndUpdate();

            workSpace.DM_ShowMessageView();
        }

        public static void ClearCollisionsInfo()
        {
            IDXPWorkSpace workSpace = GlobalVars.DXPWorkSpace;
            if (workSpace == null)
                return;

            IDXPMessagesManager messagesManager = workSpace.DM_MessagesManager();
            if (messagesManager == null)
                return;

            messagesManager.BeginUpdate();
            // Filters by message class only, with no document argument.
            messagesManager.ClearMessagesOfClass("MBA collision");
            messagesManager.EndUpdate();
        }

        /// <summary>
        /// Adds a plain critical message with no details or parameters and, unlike
        /// AddCollisionInfo, does not open the Messages panel.
        /// </summary>
        public static void AddErrorMessage(DocumentViewInstance documentViewInstance, string msg)
        {
            IDXPWorkSpace workSpace = GlobalVars.DXPWorkSpace;
            if (workSpace == null)
                return;

            IDXPMessagesManager messagesManager = workSpace.DM_MessagesManager();
            if (messagesManager == null)
                return;

            var mb = documentViewInstance.Document;
            TMesssageStatusIconTypes messageIconType = TMesssageStatusIconTypes.MicroStatusIcon_Critical;

            messagesManager.BeginUpdate();
            messagesManager.AddMessage("MBA Error", msg, "MBA", Path.GetFileName(mb.GetFileName()), "", "", (int)messageIconType, false, "", "");
            messagesManager.EndUpdate();
        }

        public static void ShowMessageView()
        {
            // Does nothing when no workspace is set.
            GlobalVars.DXPWorkSpace?.DM_ShowMessageView();
        }
    }
}
