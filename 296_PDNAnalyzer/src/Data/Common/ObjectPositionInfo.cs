/*
 * Derives a via's center, radius and bounding box from a CsvViaResultItem, converting values to
 * mils. X and Y are taken as given, the radius is half the hole diameter converted with
 * ConvertCoordToMil, and Z is the midpoint of the two layers' heights.
 */
using PDNAnalyzer.Source_Code;
using System;
using PDNAnalyzer.Data.Common.VectorTypes;


namespace PDNAnalyzer.Data.Common
{
    public class ObjectPositionInfo
    {
        public double CenterXInMils { get; private set; }
        public double CenterYInMils { get; private set; }
        public double CenterZInMils { get; private set; }
        public double RadiusInMils { get; private set; }
        public double RadiusSqrInMils { get; private set; }

        public BoundBox BoundBox { get; private set; }

        public ObjectPositionInfo(CsvViaResultItem cvrItem)
        {
            CenterXInMils = cvrItem.LocationX;
            CenterYInMils = cvrItem.LocationY;
            RadiusInMils = Math.ConvertCoordToMil(cvrItem.HoleDiameter / 2);

            RadiusSqrInMils = RadiusInMils * RadiusInMils;

            //Original PanelInfo are stored in Meters, so convert them into Mils
            double startLayerZInMils = Math.ConvertMMsToMil(cvrItem.StartLayerObject.Info.Z * 1000);
            double endLayerZInMils = Math.ConvertMMsToMil(cvrItem.EndLayerObject.Info.Z * 1000);
            this.CenterZInMils = (startLayerZInMils + endLayerZInMils) / 2;

            this.BoundBox = new BoundBox();
            // The box spans a square of side 2·radius around the center in X and Y, and runs from
            // the start layer's Z to the end layer's Z.
            this.BoundBox.AddPoint(CenterXInMils - RadiusInMils,
                CenterYInMils - RadiusInMils,
                startLayerZInMils);
            this.BoundBox.AddPoint(CenterXInMils + RadiusInMils,
                CenterYInMils + RadiusInMils,
                endLayerZInMils);
        }
    }
}
