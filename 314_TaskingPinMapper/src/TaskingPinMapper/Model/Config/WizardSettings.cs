using System;
using TaskingPinMapper.Model;
using TaskingPinMapper.Source_Code.Common;

namespace TaskingPinMapper.Model.Config
{
    /// <summary>
    /// Choices gathered by the wizard: sheet and configuration paths, designator, unit system, and
    /// how each pin group is wired.
    /// </summary>
    public class WizardSettings
    {
        /// <summary>
        /// The default value for the component designator
        /// </summary>
        public const string ComponentDesignatorDefaultName = "U1";

        /// <summary>
        /// The path to the .SchDoc file
        /// </summary>
        public string SheetFilePath { get; set; }

        /// <summary>
        /// The path to the Pin Mapper configuration file
        /// </summary>
        public string PinCfgFilePath { get; set; }

        /// <summary>
        /// The designator of the floating schematic symbol to be placed
        /// </summary>
        public string Designator { get; set; }

        /// <summary>
        /// The units being used to place schematic component items.
        /// </summary>
        public Rt_Schematic.TUnitSystem Unit { get; set; }

        /// <summary>
        /// Chooses whether power pins should be connected to global power ports
        /// </summary>
        public Boolean IsConnectPowerPins { get; set; }

        /// <summary>
        /// How to handle Pin Mapper input pins
        /// </summary>
        public WireTypes InputPinsWiteType { get; set; }

        /// <summary>
        /// How to handler Pin Mapper special function pins
        /// </summary>
        public WireTypes SpecialFuncPinsWiteType { get; set; }

        /// <summary>
        /// How to handle Pin Mapper I/O pins
        /// </summary>
        public WireTypes IoPinsWiteType { get; set; }

        /// <summary>
        /// Generic routine that creates a sheet file name to be used for
        /// the generated component sheet
        /// </summary>
        /// <param name="componentDesignator">The designator of the component that will be used to help generate the name of the file</param>
        /// <returns></returns>
        public static string CreateComponentName(string componentDesignator)
        {
            // A null or empty designator falls back to "U1", so the name never starts with a bare
            // underscore.
            if (String.IsNullOrEmpty(componentDesignator))
            {
                componentDesignator = WizardSettings.ComponentDesignatorDefaultName;
            }

            // No folder is added. For example, "U3" gives "U3_Auto.SchDoc" and null gives
            // "U1_Auto.SchDoc".
            return String.Format("{0}_Auto.SchDoc", componentDesignator);
        }
    }
}
