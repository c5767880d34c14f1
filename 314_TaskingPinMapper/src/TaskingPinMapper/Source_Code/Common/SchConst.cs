/*
 * Gathers schematic length constants in internal coordinate units. These include millimetre-named
 * lengths and the default snap, electrical and visible grid sizes for imperial and metric work. It
 * also provides lookups from unit system to default unit and to visible grid size.
 */
using System.Collections.Generic;

namespace TaskingPinMapper.Source_Code.Common
{
    public class SchConst
    {
        // length values
        public const int C1u00MM = 393701;
        public const int C2u5MM = 984252;
        public const int C5u0MM = 1968504;
        public const int C7u5MM = 2952756;
        public const int C20u0MM = 7874016;
        public const int C25u0MM = 9842520;
        public const int C30u0MM = 11811024;
        public const int C45u0MM = 17716535;
        public const int C60u0MM = 23622047;
        public const int C70u0MM = 27559055;
        public const int C75u0MM = 29527559;

        public const int CDefaultSnapGridSizeMils1 = 10000;
        /// <summary>
        /// 0.5 * 100 * 1000 evaluates to 50000; the cast turns the double result into an int
        /// constant.
        /// </summary>
        public const int CDefaultSnapGridSizeMils2 = (int)(0.5 * 100 * 1000);
        /// <summary>
        /// 10 * 100 * 1000 is 1000000, the same step that SchHelper.CalcInGrid snaps to.
        /// </summary>
        public const int CDefaultSnapGridSizeMils3 = 10 * 100 * 1000;
        public const int CDefaultSnapGridSizeMMs1 = 393701;
        public const int CDefaultSnapGridSizeMMs2 = 984252;
        public const int CDefaultSnapGridSizeMMs3 = 1968504;

        public const int CDefaultElectricalGridSizeMils1 = 40000;
        public const int CDefaultElectricalGridSizeMils2 = 30000;
        public const int CDefaultElectricalGridSizeMils3 = 40000;
        public const int CDefaultElectricalGridSizeMMs1 = 393701;
        public const int CDefaultElectricalGridSizeMMs2 = 984252;
        public const int CDefaultElectricalGridSizeMMs3 = 1968504;

        /// <summary>
        /// 100 * 1000 is 100000, used as the imperial entry of CDefaultVisibleGridSize.
        /// </summary>
        public const int CDefaultVisibleGridSizeMils = 100 * 1000;
        public const int CDefaultVisibleGridSizeMMs = 393701;

        /// <summary>
        /// Each read builds a new dictionary, so a caller may change the one it gets without
        /// affecting others. Indexing it with a unit system other than the two keys throws
        /// KeyNotFoundException.
        /// </summary>
        public static Dictionary<Rt_Schematic.TUnitSystem, Rt_Schematic.TUnit>  CDefaultUnit
        {
            get
            {
                return new Dictionary<Rt_Schematic.TUnitSystem,Rt_Schematic.TUnit>{
                    {Rt_Schematic.TUnitSystem.eImperial, Rt_Schematic.TUnit.eDXPs},
                    {Rt_Schematic.TUnitSystem.eMetric, Rt_Schematic.TUnit.eMM}
                };
            }
        }

        public static Dictionary<Rt_Schematic.TUnitSystem, int>  CDefaultVisibleGridSize
        {
            get
            {
                return new Dictionary<Rt_Schematic.TUnitSystem,int>{
                    {Rt_Schematic.TUnitSystem.eImperial, CDefaultVisibleGridSizeMils},
                    {Rt_Schematic.TUnitSystem.eMetric, CDefaultVisibleGridSizeMMs}
                };
            }
        }
    }
}
