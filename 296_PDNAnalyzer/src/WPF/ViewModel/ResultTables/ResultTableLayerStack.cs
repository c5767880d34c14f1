using System;

namespace PDNAnalyzer.WPF.ViewModel.ResultTables
{
    public class ResultTableLayerStack : ResultTable
    {
        public const string UnitMetricName = "mm";
        public const string UnitImperialName = "mil";
        public const string OrientationNameTop = "Top";
        public const string OrientationNameBottom = "Bottom";

        /// <summary>
        /// Any dielectric type not listed gives an empty string.
        /// </summary>
        private String GetMaterialTypeString(RT_PCB.IPCB_DielectricLayer layer)
        {
            String materialType = "";
            switch (PCB.IPCB_DielectricLayerHelper.GetState_DielectricType(layer))
            {
                case PCB.TDielectricType.eNoDielectric:
                    materialType = "None";
                    break;
                case PCB.TDielectricType.eCore:
                    materialType = "Core";
                    break;
                case PCB.TDielectricType.ePrePreg:
                    materialType = "Prepreg";
                    break;
                case PCB.TDielectricType.eSurfaceMaterial:
                    materialType = "Surface Material";
                    break;
                case PCB.TDielectricType.eFilm:
                    materialType = "Film";
                    break;
            }
            return materialType;
        }
    }
}
