/*
 * Builds and keeps up to date the equipotential-line overlays for one result mesh. Update compares
 * the line groups the settings ask for with those already stored on the child, destroys the ones
 * that no longer match, and passes only the missing ones to CreateEquipotentialLines.
 * CreateEquipotentialLines walks every triangle and joins the points where a level crosses two of
 * its sides. The segments are then split into two dash groups, converted to synthetic mesh
 * children and wrapped in a Result. Result owns the board mesh IDs for the lines and their labels,
 * and can flash them through the simulator's synchronous timer. OneLineDescription identifies a
 * group by its entered text and its absolute voltage.
 */
using PDNAnalyzer.Data;
using PDNAnalyzer.Data.Common;
using PDNAnalyzer.Data.Settings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PDNAnalyzer.Source_Code.EquipotentialLines.Utils;
using LibTessDotNet.Double;

namespace PDNAnalyzer.Source_Code.EquipotentialLines
{
    
    public static class Helper {

        /// <summary>
        /// Update gives this color to the first dash group (lineGroups[0]) and
        /// EquipotentialLinesColor2 to the second.
        /// </summary>
        public const uint EquipotentialLinesColor1 = 0xFFFFFF;
        public const uint EquipotentialLinesColor2 = 0x0;


        /// <summary>
        /// Returns the segments and the value labels for each requested group that produced at
        /// least one segment. A group that crosses no triangle never gets a key, so the result can
        /// hold fewer entries than potentialGroups.
        /// </summary>
        private static Dictionary<OneLineDescription, KeyValuePair<List<Line3D>,List<EquilineInfoItem>>> CreateEquipotentialLines(
            JsonResultChild child,
            VisualisationSettings settings,            
            List<OneLineDescription> potentialGroups
            )
        {
            

            // These are per-vertex voltages, indexed the same way as child.Vertices.
            var usingValues = CommonUtils.ExtractUsingValues(child, VisualisationSettings.MeshKind.Voltage);

            // Segments are collected per group over all triangles before any joining or labelling
            // happens.
            Dictionary<OneLineDescription, List<Line3D>> eqlines = new Dictionary<OneLineDescription, List<Line3D>>();
            foreach (var line in child.Patches)
            {
                // Patch entries are 1-based vertex indices, so a patch (1,2,3) reads Vertices[0],
                // [1] and [2] and the matching voltages.
                int indexA = line[0] - 1;
                int indexB = line[1] - 1;
                int indexC = line[2] - 1;

                AddEquipotentialLinesFromTriangle(
                    eqlines,
                    Vector3D.Vec3Create(child.Vertices[indexA]),
                    usingValues[indexA],
                    Vector3D.Vec3Create(child.Vertices[indexB]),
                    usingValues[indexB],
                    Vector3D.Vec3Create(child.Vertices[indexC]),
                    usingValues[indexC], 
                    potentialGroups
                    );                
            }

            Dictionary<OneLineDescription, KeyValuePair<List<Line3D>, List<EquilineInfoItem>>> result = new Dictionary<OneLineDescription, KeyValuePair<List<Line3D>, List<EquilineInfoItem>>>();

            foreach (var desc in eqlines.Keys)
            {
                //some lines can be not connected due specific of triangle grid. Just interpolate it.
                List<List<Line3D>> interpolatedLines = null;
                // Only 2D layers go through Line3D.Interpolate. Other layers keep their raw
                // segments as one group, and no label is made for them below.
                if(!child.IsLayer2D())
                {
                    interpolatedLines = new List<List<Line3D>>(); interpolatedLines.Add(eqlines[desc]);
                }
                else
                {
                    interpolatedLines = Line3D.Interpolate(eqlines[desc]);
                }

                // A group whose interpolation returns no pieces is left out of the result.
                if (interpolatedLines.Count == 0) continue;

                List<Line3D> finalSumm = new List<Line3D>();

                List<EquilineInfoItem> infos = new List<EquilineInfoItem>();            
                

                foreach (var interpolatedLineArray in interpolatedLines)
                {
                    if (interpolatedLineArray == null) continue;
                    if (interpolatedLineArray.Count == 0) continue;

                    EquilineInfoItem infoItem = null;
                    
                    // For 2D layers each connected piece gets one label. GetCenterPoint gives a
                    // reference point, and GetNearestPoint returns the label position plus a
                    // second point used as the value location. A null from either step leaves that
                    // piece without a label.
                    if (child.IsLayer2D())
                    {
                        //read form 2d info item with value.
                        Vector3D? pos = Line3D.GetCenterPoint(interpolatedLineArray); ;
                        if (pos!=null)
                        {
                            Vector3D? valuePoint;
                            pos = Line3D.GetNearestPoint(interpolatedLineArray, pos.Value, out valuePoint);
                            if (pos!=null)
                            {
                                infoItem = new EquilineInfoItem(
                                    desc, pos.Value, Vector3D.One, valuePoint.Value, child
                                    );                                
                            }
                        }

                    }
                    

                    // All pieces are merged back into one flat segment list, so the split into
                    // pieces survives only in the labels.
                    finalSumm.AddRange(interpolatedLineArray);

                    if (infoItem != null)
                        infos.Add(infoItem);

                }

                result.Add(desc, new KeyValuePair<List<Line3D>, List<EquilineInfoItem>>(finalSumm, infos));

            }

            return result;

        }

        /// <summary>
        /// Builds the three side connectors once and tries each pair of sides in turn. A level that
        /// crosses two sides yields one segment between the two crossing points.
        /// </summary>
        private static void AddEquipotentialLinesFromTriangle(
            Dictionary<OneLineDescription, List<Line3D>> eqlines, 
            Vector3D pointA, double valueA, Vector3D pointB, 
            double valueB, Vector3D pointC, double valueC,
            List<OneLineDescription> potentialGroups
            )
        {
            TriangleSidesConnector side_ab = new TriangleSidesConnector(pointA, valueA, pointB, valueB, potentialGroups);
            TriangleSidesConnector side_bc = new TriangleSidesConnector(pointB, valueB, pointC, valueC, potentialGroups);
            TriangleSidesConnector side_ca = new TriangleSidesConnector(pointC, valueC, pointA, valueA, potentialGroups);

            AddLinesForTriangleSidesConnectors(eqlines, side_ab, side_bc, potentialGroups); //AB->BC
            AddLinesForTriangleSidesConnectors(eqlines, side_bc, side_ca, potentialGroups); //BC->CA
            AddLinesForTriangleSidesConnectors(eqlines, side_ca, side_ab, potentialGroups); //CA->AB

        }

        /// <summary>
        /// Adds one segment for each group found on both sides, with both endpoints interpolated at
        /// the group's AbsValue along their side. The loop follows the order of
        /// connectorSideFrom.FoundedGroups. Once at least one segment has been added, it returns at
        /// the first group that connectorSideTo lacks, so later groups on that side are not checked
        /// for this pair.
        /// </summary>
        private static void AddLinesForTriangleSidesConnectors(
            Dictionary<OneLineDescription, List<Line3D>> eqlines,
            TriangleSidesConnector connectorSideFrom,
            TriangleSidesConnector connectorSideTo,
            List<OneLineDescription> absoluteValueGroups
            )
        {
            bool firstAdded = false;

            foreach (var desc in connectorSideFrom.FoundedGroups)
            {
                if (connectorSideTo.FoundedGroupsSet.Contains(desc))
                {
                    double absValue = desc.AbsValue;
                    Vector3D pointA = connectorSideFrom.GetInterpolatedPoint(absValue);
                    Vector3D pointB = connectorSideTo.GetInterpolatedPoint(absValue);

                    Line3D newLine = new Line3D(pointA, pointB);

                    // The group's list is created the first time one of its segments is found.
                    if (!eqlines.ContainsKey(desc)) eqlines.Add(desc, new List<Line3D>());
                    eqlines[desc].Add(newLine);
                    firstAdded = true;
                }else
                {
                    if(firstAdded)
                        return;
                }                
            }
        }

        /// <summary>
        /// Searches linearly using IsEqual and returns the list's own instance rather than item, so
        /// the caller can remove it from that list. Returns null when nothing matches.
        /// </summary>
        public static OneLineDescription FindEqualDescription(IList<OneLineDescription> list, OneLineDescription item)
        {
            foreach (var listItem in list)
                if (listItem.IsEqual(item))
                    return listItem;
            return null;
        }




        /// <summary>
        /// Brings the child's stored groups in line with the current settings and draws them. A
        /// group is kept only while its text and absolute value still match. A percent group is
        /// therefore rebuilt whenever a change in the net's displayed range shifts its absolute
        /// value by 0.0001 or more.
        /// </summary>
        public static void Update(
            JsonResultChild child,
            SimulatorManager simulator
            )
        {
            //Nothing to draw? Nothing to do!
            if (
                !simulator.Settings.Visualisation.EquipotentialLinesSettings.IsNeedDrawEquipotentialLines ||
                (!child.NeedDraw(simulator.Settings.Visualisation))
                )
            {
                child.RemoveEquipotentialLines(simulator);
                return;
            }

            double netMinValue, netMaxValue;
            // The net's displayed voltage range is what turns percent groups into absolute values.
            simulator.Settings.Visualisation.GetMinMaxDisplayedValueRangeForNet(out netMinValue, out netMaxValue, child.NetObject, VisualisationSettings.MeshKind.Voltage);
            var existingPotentialGroups = simulator.Settings.Visualisation.EquipotentialLinesSettings.GetLinesDescriptions(netMinValue, netMaxValue);
            var alreadyCreatedGroups = new List<OneLineDescription>();

            //Compare already created and required groups.
            //Destroy all that are not actual
            foreach (var desc in child.EquipotentialLines.Keys)
            {
                // A matched group is removed from existingPotentialGroups so it is not built
                // again. An unmatched one goes into alreadyCreatedGroups, which here collects the
                // groups to destroy.
                var equal = FindEqualDescription(existingPotentialGroups, desc);
                if (equal == null)
                {
                    alreadyCreatedGroups.Add(desc);
                }else
                {
                    existingPotentialGroups.Remove(equal);
                }
            }

            //Remove all non-actual
            foreach (var grp in alreadyCreatedGroups)
            {
                // Removal waits for this second loop because changing the dictionary while
                // enumerating its Keys above would throw. Board meshes are deleted before the
                // entry is dropped.
                child.EquipotentialLines[grp].DestroySelf();
                child.EquipotentialLines.Remove(grp);
            }

            //Create all that are missing.
            var newLines = CreateEquipotentialLines(child, simulator.Settings.Visualisation, existingPotentialGroups);
            
            
            foreach (var desc in newLines.Keys)
            {

                var lines = newLines[desc].Key;
                var infos = newLines[desc].Value;                

                // Splits the segments into two groups, which get different dash offsets and colors
                // below.
                List<Line3D>[] lineGroups = MeshTools.GetDashedVector3Path(lines, 15,3);

                // In PDN3D display mode each color gets one offset value, otherwise a pair of
                // opposite values. The black group uses twice the white group's magnitude.
                double[] whiteDashes = (simulator.Settings.Visualisation.CurrentDisplayMode == VisualisationSettings.DisplayMode.PDN3D) ? new double[] {0.25} : new double[] {0.25,-0.25};
                double[] blackDashes = (simulator.Settings.Visualisation.CurrentDisplayMode == VisualisationSettings.DisplayMode.PDN3D) ? new double[] { 0.5} : new double[] { 0.5, -0.5 } ;


                // 3D layers use the 3D converter and all other layers the 2D one. Either converter
                // may return null, which is handled below.
                JsonResultChildSynthetic convertedLines1 =
                    child.IsLayer3D() ?
                    LinesTo3DJsonResultChild.Convert(child, simulator.Settings.Visualisation, lineGroups[0], whiteDashes) :
                    LinesTo2DJsonResultChild.Convert(child, simulator.Settings.Visualisation, lineGroups[0], whiteDashes);

                JsonResultChildSynthetic convertedLines2 =
                    child.IsLayer3D() ?
                    LinesTo3DJsonResultChild.Convert(child, simulator.Settings.Visualisation, lineGroups[1], blackDashes) :
                    LinesTo2DJsonResultChild.Convert(child, simulator.Settings.Visualisation, lineGroups[1], blackDashes);

                // The group is stored only if at least one converted mesh exists. When both are
                // null nothing is added, so the next Update treats the group as missing and tries
                // to build it again.
                if (!(convertedLines1 == null && convertedLines2 == null))
                {
                    if (convertedLines1 != null)
                        convertedLines1.ForcedColor = EquipotentialLinesColor1;

                    if (convertedLines2 != null)
                        convertedLines2.ForcedColor = EquipotentialLinesColor2;


                    foreach (var info in infos)
                    {
                        // Label points go into the first non-null converted mesh.
                        info.AddPointsToJsonResultChildSyntetic((convertedLines1 != null) ? convertedLines1 : convertedLines2, simulator.Settings.Visualisation);
                    }

                    

                    // The constructor drops null meshes and subscribes the new Result to the
                    // simulator's timer.
                    Result resultItem = new Result(
                        simulator, infos, 
                        convertedLines1, 
                        convertedLines2
                        );
                    child.EquipotentialLines.Add(desc, resultItem);
                }
            }

            //Draw all groups.

            foreach (var kvalue in child.EquipotentialLines.Values)
            {
                // Every stored group is drawn, including those kept from earlier calls. Draw
                // uploads the line mesh only once but re-adds the label mesh on every call.
                kvalue.Draw();
            }
        }

    }

    /// <summary>
    /// Owns the board meshes of one group: a single line mesh built from all MeshChildren and an
    /// optional label mesh. They are tracked by ID so they can be deleted, switched between view
    /// modes or flashed on timer ticks. MeshIDs doubles as the lock for every method that touches
    /// these IDs.
    /// </summary>
    public class Result : ISynchronousTimerListener
    {
        public List<JsonResultChildSynthetic> MeshChildren { get; set; }
        public List<int> MeshIDs { get; set; }

        public List<EquilineInfoItem> InfoMesh { get; set; }
        public int InfoMeshID { get; set; }

        /// <summary>
        /// Counts the ticks still left in a flashing sequence; zero means no flashing.
        /// </summary>
        private int flashingLeft = 0;
        private SimulatorManager simulator;
        private SynchronousTimer synchronousTimer;

        public Result(SimulatorManager simulator, List<EquilineInfoItem> infoMesh, params JsonResultChildSynthetic[] meshChildren)
        {
            this.simulator = simulator;

            InfoMesh = null;
            InfoMeshID = -1;

            MeshChildren = new List<JsonResultChildSynthetic>(meshChildren.Length);
            foreach (JsonResultChildSynthetic child in meshChildren)
                if (child!=null)
                    MeshChildren.Add(child);

            MeshIDs = new List<int>();
            InfoMesh = infoMesh;
            synchronousTimer = simulator.SynchronousTimer;
            // The Result stays registered until BeforeDestroying unsubscribes it, and this timer
            // is what calls OnTick.
            synchronousTimer.Subscribe(this,50);            
        }

        public void Draw()
        {
            // Only the label mesh is removed first. The line mesh stays while MeshIDs is not
            // empty, so repeated Draw calls do not upload the lines again.
            RemoveMeshesFromBoard(false, true);
            lock (MeshIDs)
            {
                if (MeshIDs.Count == 0)
                {
                    // All mesh children are packed into one JSON mesh, so MeshIDs holds a single
                    // ID after this.
                    var json = new JsonMesh(MeshChildren, simulator.Settings.Visualisation);
                    MeshIDs.Add(simulator.Board.AddMesh(json.ToJsonString()));
                }

                if (InfoMesh != null && InfoMesh.Count>0)
                {
                    var json = EquilineInfoItem.ToJsonColorLegend(InfoMesh, simulator.Settings.Visualisation);
                    InfoMeshID = simulator.Board.AddMesh(json.ToJsonString());
                }
            }
        }

        public void RemoveMeshesFromBoard(bool removeLines = true, bool removeInfos = true)
        {
            lock (MeshIDs)
            {
                if (removeLines)
                {
                    foreach (int id in MeshIDs)
                        simulator.Board.DeleteMesh(id);
                    MeshIDs.Clear();
                }

                // InfoMeshID is -1 when no label mesh is on the board, and resetting it after
                // deletion stops a second call from deleting the same ID again.
                if (removeInfos&(InfoMeshID!=-1))
                {
                    simulator.Board.DeleteMesh(InfoMeshID);
                    InfoMeshID = -1;
                }
            }
        }

        /// <summary>
        /// Deletes both meshes and empties the label list, while the timer subscription is only
        /// dropped by BeforeDestroying.
        /// </summary>
        public void DestroySelf()
        {
            RemoveMeshesFromBoard();
            InfoMesh.Clear();
        }

        /// <summary>
        /// This method and MakeMeshesTouchable switch every mesh of the group between
        /// eShowNonInteracting and eShowBoth, and OnTick alternates between them.
        /// </summary>
        public void MakeMeshesUntouchable()
        {
            lock (MeshIDs)
            {
                foreach (int id in MeshIDs)
                    PCB.IPCB_BoardHelper.SetState_MeshViewMode(simulator.Board, id, RT_PCB.TPCBMeshViewMode.eShowNonInteracting);

                if (InfoMeshID != -1)
                    PCB.IPCB_BoardHelper.SetState_MeshViewMode(simulator.Board, InfoMeshID, RT_PCB.TPCBMeshViewMode.eShowNonInteracting);
                
            }
        }

        public void MakeMeshesTouchable()
        {
            lock (MeshIDs)
            {
                foreach (int id in MeshIDs)
                    PCB.IPCB_BoardHelper.SetState_MeshViewMode(simulator.Board, id, RT_PCB.TPCBMeshViewMode.eShowBoth);

                if (InfoMeshID != -1)
                    PCB.IPCB_BoardHelper.SetState_MeshViewMode(simulator.Board, InfoMeshID, RT_PCB.TPCBMeshViewMode.eShowBoth);

            }
        }

        /// <summary>
        /// After TurnOnFlashing sets 10, ticks count down through 9 (non-interacting), 8 (both) and
        /// so on to 0. Zero is even, so the sequence ends in eShowBoth after five switches each
        /// way. Returns true only on ticks that changed the view mode.
        /// </summary>
        public bool OnTick()
        {
            if (flashingLeft == 0) return false;

            flashingLeft--;

            if (flashingLeft % 2 == 0)
                MakeMeshesTouchable();
            else
                MakeMeshesUntouchable();

            return true;
        }

        public void BeforeDestroying()
        {
            synchronousTimer.Unsubscribe(this);
        }

        /// <summary>
        /// Calling this during a sequence restarts the count at 10.
        /// </summary>
        public void TurnOnFlashing()
        {
            flashingLeft = 10;
        }


      

    }

    /// <summary>
    /// Describes one requested level: ValueStr is its text as entered, AbsValue the voltage it
    /// stands for, and Postfix whether it was given in percent or volts.
    /// </summary>
    public class OneLineDescription
    {
        public enum PostfixType { Percents,Absolute }
        const double ComparisonEpsilon = 0.0001;

        public string ValueStr { get; set; }
        public double AbsValue { get; set; }
        public PostfixType Postfix { get; set; }

        /// <summary>
        /// Appends '%' or 'V' to ValueStr, so "45" with Percents gives "45%".
        /// </summary>
        public override string ToString()
        {
            string result = ValueStr;
            switch(Postfix)
            {
                case PostfixType.Percents: result += "%"; break;
                case PostfixType.Absolute: result += "V"; break;
            }
            return result;
        }

        /// <summary>
        /// Two descriptions match when ValueStr is the same string and AbsValue differs by less
        /// than ComparisonEpsilon. Postfix is not compared.
        /// </summary>
        public bool IsEqual(OneLineDescription compareWith)
        {            

            return (ValueStr.Equals(compareWith.ValueStr) && (System.Math.Abs(AbsValue - compareWith.AbsValue) < ComparisonEpsilon));
        }


    }

}
