/*
 * Supplies fixed unit and orientation labels and turns a dielectric layer's type into its display
 * name for the layer stack table.
 */
using System;

namespace PDNAnalyzer.WPF.ViewModel.ResultTables
{
    public partial class ResultTableLayerStack : ResultTable
    {
        public const string UnitMetricName = "mm";
        public const string UnitImperialName = "mil";
        public const string OrientationNameTop = "Top";
        public const string OrientationNameBottom = "Bottom";

        /// <summary>
        /// Each listed dielectric type gets its own label; a type not listed in the switch yields
        /// an empty string.
        /// </summary>
        private String GetMaterialTypeString(RT_PCB.IPCB_DielectricLayer layer)
        {
            String materialType = "";
            switch (layer.GetState_DielectricType())
            {
                case RT_PCB.TDielectricType.eNoDielectric:
                    materialType = "None";
                    break;
                case RT_PCB.TDielectricType.eCore:
                    materialType = "Core";
                    break;
                case RT_PCB.TDielectricType.ePrePreg:
                    materialType = "Prepreg";
                    break;
                case RT_PCB.TDielectricType.eSurfaceMaterial:
                    materialType = "Surface Material";
                    break;
                case RT_PCB.TDielectricType.eFilm:
                    materialType = "Film";
                    break;
            }
            return materialType;
        }
    }
}
