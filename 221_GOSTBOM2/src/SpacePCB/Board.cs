/*
 * Reads one PCB board through the PCB API and caches its geometry in millimetres, relative to the
 * board origin. All reading is done in the constructor, and call order there matters. GetOrigin
 * must run first because every other reader subtracts the origin. GetViaDrills must follow
 * GetDrills because it appends the via records to the drill string. Geometry is stored as strings
 * with ';' between values and '#' after each record. Stand-offs are kept as a list of Coordinats.
 * GetLayers sets the board height, the layer count and the section name.
 */
using System;
using DXP;
using EDP;
using PCB;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MelnotroBomSpace;
using static MelnotroBomSpace.MelnotroConstants;
using static DXP.CParameterList;

namespace SpacePCB
{
    internal class Board
    {
        #region Fields

        private IPCB_Board board;

        /// <summary>
        /// Board origin in millimetres, rounded to two decimals; every stored coordinate subtracts
        /// it.
        /// </summary>
        private double BoardOriginX;
        private double BoardOriginY;
        /// <summary>
        /// Sum of the layer-stack heights, converted to millimetres.
        /// </summary>
        private double BoardHeight;
        /// <summary>
        /// Outline records, each ending in '#'. A line record holds 4 values and an arc record
        /// holds 9.
        /// </summary>
        private String BoardOutline = "";
        private String BoardCutOut = "";
        private String BoardDrills = "";
        private String BoardViaDrills = "";
        private String BoardName = "Плата печатная";

        /// <summary>
        /// Counts electrical layers, checked from the second layer object in the stack onward.
        /// </summary>
        private int layer_count;

        private List<Coordinats> StandOffs;

        /// <summary>
        /// Section name chosen in GetLayers from the layer count.
        /// </summary>
        private string razdel;

        private string BoardObozn;

        private string filename;

        /// <summary>
        /// Absolute location in millimetres of the last component that GetStandOffs recorded.
        /// </summary>
        private double current_x;
        private double current_y;
        #endregion

        #region Properties

        public String Razdel
        {
            get { return razdel; }
        }
        public String Obozn
        {
            get { return BoardObozn; }
            set { this.BoardObozn = value; }
        }
        public String Name
        {
            get { return BoardName; }
        }
        public String FileName
        {
            get { return filename; }
        }
        public double XOrigin { 
            get { return BoardOriginX; }
        }
        public double YOrigin
        {
            get { return BoardOriginY; }
        }
        public String Outline
        {
            get { return BoardOutline; }
        }
        public String CutOut
        {
            get { return BoardCutOut; }
        }
        public String Drills
        {
            get { return BoardDrills; }
        }
        public String ViaDrilles
        {
            get { return BoardViaDrills; }
        }
        public Int32 LayersCount
        {
            get { return layer_count; }
        }

        public double Height
        {
            get { return BoardHeight; }
        }
        public List<Coordinats> Coordinats
        {
            get { return StandOffs; }
        }

        public IPCB_Board iBoard { 
            get { return board; }
        }

        #endregion
        #region Methods

        private void GetOrigin()
        {
            // Example: an origin X that converts to 10.004 mm is stored as 10.0. A point at 25.126
            // mm then becomes 25.13 − 10.0 = 15.13.
            this.BoardOriginX = Math.Round(Utils.CoordToMMs(this.board.GetState_XOrigin()), 2);
            this.BoardOriginY = Math.Round(Utils.CoordToMMs(this.board.GetState_YOrigin()), 2);
        }

        private void GetOutline()
        {
            IPCB_BoardOutline bOutline = IPCB_BoardHelper.GetState_BoardOutline(board);
            IPCB_BoardHelper.GetState_BoardOutline(board);
            // Vertex i is paired with vertex i+1, and the last vertex wraps to 0. An outline of N
            // points therefore yields N closed records.
            for (Int32 i = 0; i < bOutline.GetState_PointCount(); i++)
            {
                int j = i + 1;
                if (i == bOutline.GetState_PointCount() - 1)
                {
                    j = 0;
                }
                bOutline.GetState_Segments(i);
                switch (bOutline.GetState_Segments(i).Kind)
                {

                    case TPolySegmentType.ePolySegmentLine:
                        // A line record is x1;y1;x2;y2#. Each value is rounded in millimetres
                        // before the origin is subtracted.
                        this.BoardOutline += (Math.Round(Utils.CoordToMMs(bOutline.GetState_Segments(i).Vx), 2) - this.BoardOriginX).ToString() + ";";
                        this.BoardOutline += (Math.Round(Utils.CoordToMMs(bOutline.GetState_Segments(i).Vy), 2) - this.BoardOriginY).ToString() + ";";
                        this.BoardOutline += (Math.Round(Utils.CoordToMMs(bOutline.GetState_Segments(j).Vx), 2) - this.BoardOriginX).ToString() + ";";
                        this.BoardOutline += (Math.Round(Utils.CoordToMMs(bOutline.GetState_Segments(j).Vy), 2) - this.BoardOriginY).ToString() + "#";
                        break;
                    case TPolySegmentType.ePolySegmentArc:
                        // An arc record is start x;y, end x;y, both angles rounded to whole
                        // numbers, the radius in millimetres, and the centre x;y relative to the
                        // origin.
                        this.BoardOutline += (Math.Round(Utils.CoordToMMs(bOutline.GetState_Segments(i).Vx), 2) - this.BoardOriginX).ToString() + ";";
                        this.BoardOutline += (Math.Round(Utils.CoordToMMs(bOutline.GetState_Segments(i).Vy), 2) - this.BoardOriginY).ToString() + ";";
                        this.BoardOutline += (Math.Round(Utils.CoordToMMs(bOutline.GetState_Segments(j).Vx), 2) - this.BoardOriginX).ToString() + ";";
                        this.BoardOutline += (Math.Round(Utils.CoordToMMs(bOutline.GetState_Segments(j).Vy), 2) - this.BoardOriginY).ToString() + ";";
                        this.BoardOutline += Math.Round(bOutline.GetState_Segments(i).Angle1).ToString() + ";";
                        this.BoardOutline += Math.Round(bOutline.GetState_Segments(i).Angle2).ToString() + ";";
                        this.BoardOutline += Math.Round(Utils.CoordToMMs(bOutline.GetState_Segments(i).Radius), 2).ToString() + ";";
                        this.BoardOutline += (Math.Round(Utils.CoordToMMs(bOutline.GetState_Segments(i).Cx), 2) - this.BoardOriginX).ToString() + ";";
                        this.BoardOutline += (Math.Round(Utils.CoordToMMs(bOutline.GetState_Segments(i).Cy), 2) - this.BoardOriginY).ToString() + "#";
                        break;
                }
            }
        }

        private void GetCutOut()
        {
            // Each entry holds x, y and the list index of its cutout's first point. That third
            // value groups the points by cutout.
            List<double[]> cutoutPoints = new List<double[]>();

            IPCB_BoardIterator iterator = board.BoardIterator_Create();
            iterator.AddFilter_ObjectSet(new TObjectSet(TObjectId.eRegionObject));
            iterator.AddFilter_LayerSet(PCBConstant.V6AllLayersSet);
            iterator.AddFilter_Method(TIterationMethod.eProcessAll);
            IPCB_Primitive primitive = null;
            primitive = iterator.FirstPCBObject();
            IPCB_Region r_region = null;
            IPCB_Contour r_contour = null;
            while (primitive != null)
            {
                r_region = (IPCB_Region)primitive;
                // Only board-cutout regions whose name is null are collected.
                if (r_region.GetState_Kind() == TRegionKind.eRegionKind_BoardCutout && r_region.GetState_Name() == null)
                {
                    r_contour = r_region.GetMainContour();
                    // start is taken before this cutout's points are added, so it is the index of
                    // its first point. Example: cutouts of 4 and 3 points get starts 0 and 4.
                    // Point 3 then joins back to 0 and point 6 joins back to 4.
                    int start = cutoutPoints.Count;
                    for (int i = 0; i < r_contour.GetState_Count(); i++)
                    {
                        cutoutPoints.Add(new double[] { Math.Round(Utils.CoordToMMs(r_contour.GetState_PointX(i))-this.BoardOriginX, 2), Math.Round(Utils.CoordToMMs(r_contour.GetState_PointY(i))-this.BoardOriginY, 2), start });
                    }
                    primitive.GetState_ObjectIDString();

                }
                primitive = iterator.NextPCBObject();
            }
            // Consecutive points are joined as "x1;y1;x2;y2#", and the last point of each cutout is
            // joined back to that cutout's first. An empty list leaves CutOut as "".
            for (Int32 i = 0; i < cutoutPoints.Count; i++)
            {
                int j = i + 1;
                if (j == cutoutPoints.Count || cutoutPoints[j][2] != cutoutPoints[i][2])
                    j = (int)cutoutPoints[i][2];
                this.BoardCutOut += cutoutPoints[i][0].ToString() + ";" + cutoutPoints[i][1].ToString() + ";" + cutoutPoints[j][0].ToString() + ";" + cutoutPoints[j][1].ToString() + "#";
            }

            // The iterator is handed back to the board once the pass is done.
            board.BoardIterator_Destroy(ref iterator);
        }

        private void GetDrills()
        {
            IPCB_BoardIterator iterator = board.BoardIterator_Create();
            iterator.AddFilter_ObjectSet(new TObjectSet(TObjectId.ePadObject));
            iterator.AddFilter_LayerSet(PCBConstant.V6AllLayersSet);
            iterator.AddFilter_Method(TIterationMethod.eProcessAll);
            IPCB_Primitive primitive = null;
            primitive = iterator.FirstPCBObject();
           
            while (primitive != null)
            {
                IPCB_Pad r_pad = (IPCB_Pad)primitive;
                // The iterator is advanced before the pad is used, so the next object is already
                // fetched when the record is built.
                primitive = iterator.NextPCBObject();
                // Pads whose rounded hole is under 0.1 mm are skipped. Each kept pad adds
                // size;x;y;plated#, where plated is written as 1 or 0.
                if (Math.Round(Utils.CoordToMMs(r_pad.GetState_HoleSize()), 2) >= 0.1)
                {
                    this.BoardDrills += Math.Round(Utils.CoordToMMs(r_pad.GetState_HoleSize()), 2).ToString() + ";" + Math.Round(Utils.CoordToMMs(r_pad.GetState_XLocation()) - this.BoardOriginX, 2).ToString() + ";" + Math.Round(Utils.CoordToMMs(r_pad.GetState_YLocation()) - this.BoardOriginY, 2).ToString() + ";" + Convert.ToInt32(r_pad.GetState_Plated()).ToString() + "#";
                }

            }
            board.BoardIterator_Destroy(ref iterator);
        }

        private void GetViaDrills()
        {
            IPCB_BoardIterator iterator = board.BoardIterator_Create();
            iterator.AddFilter_ObjectSet(new TObjectSet(TObjectId.eViaObject));
            iterator.AddFilter_LayerSet(PCBConstant.V6AllLayersSet);
            iterator.AddFilter_Method(TIterationMethod.eProcessAll);
            IPCB_Primitive primitive = null;
            primitive = iterator.FirstPCBObject();

            while (primitive != null)
            {
                IPCB_Via r_pad = (IPCB_Via)primitive;
                primitive = iterator.NextPCBObject();
                if (Math.Round(Utils.CoordToMMs(r_pad.GetState_HoleSize()), 2) >= 0.1)
                {
                    // Via records have the same layout as pad records, with the plated flag always
                    // written as 1.
                    this.BoardViaDrills += Math.Round(Utils.CoordToMMs(r_pad.GetState_HoleSize()), 2).ToString() + ";" + Math.Round(Utils.CoordToMMs(r_pad.GetState_XLocation()) - this.BoardOriginX, 2).ToString() + ";" + Math.Round(Utils.CoordToMMs(r_pad.GetState_YLocation()) - this.BoardOriginY, 2).ToString() + ";1#";
                }

            }
            board.BoardIterator_Destroy(ref iterator);
            // After this, Drills holds pad records followed by via records, while ViaDrilles holds
            // only the vias.
            this.BoardDrills += this.BoardViaDrills;
        }

        #region StandOffs
        private void GetStandOffs() 
        {
            // The list is recreated on each call, so stand-offs are never accumulated twice.
            StandOffs = new List<Coordinats>();

            IPCB_BoardIterator iterator = board.BoardIterator_Create();
            iterator.AddFilter_ObjectSet(new TObjectSet(TObjectId.eComponentObject));
            iterator.AddFilter_LayerSet(PCBConstant.V6AllLayersSet);
            iterator.AddFilter_Method(TIterationMethod.eProcessAll);

            IPCB_Primitive Primitive = iterator.FirstPCBObject();

            while (Primitive != null)
            {
                IPCB_Component temp_component = (IPCB_Component)Primitive;
                Primitive = iterator.NextPCBObject();
                // Only components whose kind, taken as an integer, appears in ReadersComponentKind
                // are recorded.
                if (Array.Exists(
                    MelnotroBomSpace.MelnotroConstants.ReadersComponentKind,
                    element => element == (Int32)temp_component.GetState_ComponentKind()))
                {
                    var temp_group = temp_component.GroupIterator_Create();
                    temp_group.AddFilter_ObjectSet(new TObjectSet(TObjectId.eComponentBodyObject));
                    IPCB_Primitive body = temp_group.FirstPCBObject();
                    // Holds the tallest body's overall height in internal units, and stays 0 when
                    // the component has no body.
                    int component_height = 0;
                    IPCB_ComponentBody tb = null;
                    while (body != null)
                    {
                        if (body.GetState_ObjectID() == TObjectId.eComponentBodyObject)
                        {
                            tb = (IPCB_ComponentBody)body;
                            if(tb.GetOverallHeight() > component_height)
                            {
                                component_height = tb.GetOverallHeight();
                            }
                                
                        }
                        body = temp_group.NextPCBObject();
                    }
                    current_x = Math.Round(Utils.CoordToMMs(temp_component.GetState_XLocation()), 2);
                    current_y = Math.Round(Utils.CoordToMMs(temp_component.GetState_YLocation()), 2);
                    // The stand-off value is the tallest body height minus the component's own
                    // height, converted to millimetres. X and Y are origin-relative, while the
                    // layer and rotation are passed as read.
                    StandOffs.Add(
                        new Coordinats(temp_component.GetState_SourceUniqueId(),
                        Math.Round(Utils.CoordToMMs(component_height - temp_component.GetState_Height()), 2),
                        temp_component.GetState_Layer(),
                        Math.Round(Utils.CoordToMMs(temp_component.GetState_XLocation()), 2) - this.BoardOriginX,
                        Math.Round(Utils.CoordToMMs(temp_component.GetState_YLocation()), 2) - this.BoardOriginY,
                        temp_component.GetState_Rotation()));
                }
            }
            
        
        }
       
        
        #endregion
        private void GetLayers()
        {
            int height = 0;
            IPCB_LayerStack layer_stack = board.GetState_LayerStack();
            // The first layer object seeds the height total. The loop then adds the height of each
            // following layer and counts those that are electrical.
            IPCB_LayerObject layerObject = (IPCB_LayerObject) layer_stack.First(TLayerClassID.eLayerClass_All);
            Layer layer = new Layer(layerObject);
            height = layer.Height;
            while ((layerObject = (IPCB_LayerObject)layer_stack.Next(TLayerClassID.eLayerClass_All, layerObject)) != null)
            {
                layer = new Layer(layerObject);
                height += layer.Height;
                if (layer.IsElectrical)
                {
                    ++this.layer_count;
                }
            }
            // The summed height is converted to millimetres only once, after the loop.
            this.BoardHeight = Math.Round(Utils.CoordToMMs(height), 2);

            // More than two counted layers selects "Сборочные единицы"; two or fewer selects
            // "Детали".
            if (this.LayersCount > 2)
            {
                this.razdel = "Сборочные единицы";
            }
            else
            {
                this.razdel = "Детали";
            }
        }

        #endregion




        private void WriteToArray()
        {
        }


        #region Constructors

        public Board(IPCB_Board board)
        {
            this.board = board;
            // Only the file name is kept; the directory part of the board's path is dropped.
            this.filename = Path.GetFileName(this.board.GetState_FileName());
            // The origin is read first because GetCutOut, GetDrills, GetViaDrills, GetOutline and
            // GetStandOffs all subtract it.
            GetOrigin();
            GetCutOut();
            GetDrills();
            // Must come after GetDrills, since it appends the via records to BoardDrills.
            GetViaDrills();
            GetOutline();
            GetLayers();
            GetStandOffs();
            WriteToArray();
        }
        #endregion
    }
}
