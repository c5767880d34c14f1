/*
 * Collects string constants shared across the component configurator: one group of system
 * parameter names and one group of configurator names. Nothing here runs or holds state; other
 * code reads the values through the constant names. Because these are C# const fields, each value
 * is copied into every assembly that uses it when that assembly compiles, so changing a value
 * needs those assemblies rebuilt.
 */
namespace RT_ComponentConfigurator
{
    /// <summary>
    /// The class has only const members, so no instance is needed; read each value through the
    /// type, as in Consts.cSysParamName_Designator.
    /// </summary>
    public class Consts
    {
        /// <summary>
        /// System parameter names. Most values equal the part of the constant name after the
        /// cSysParamName_ prefix, so the key can usually be read off the name; the VHDL
        /// configuration entry below is the exception.
        /// </summary>
        public const string cSysParamName_ConfiguratorName = "ConfiguratorName";
        public const string cSysParamName_Designator = "Designator";
        public const string cSysParamName_DeviceFamily = "DeviceFamily";
        public const string cSysParamName_DeviceName = "DeviceName";
        public const string cSysParamName_DocumentPath = "DocumentPath";
        public const string cSysParamName_ProjectPath = "ProjectPath";
        public const string cSysParamName_SubProjectPath = "SubProjectPath";
        public const string cSysParamName_Vendor = "Vendor";
        public const string cSysParamName_Version = "Version";
        /// <summary>
        /// The value is "Configuration", not the suffix of the constant name, so code that builds
        /// or matches keys from constant names would miss this entry.
        /// </summary>
        public const string cSysParamName_VHDLConfiguration = "Configuration";
        public const string cSysParamName_HDLType = "HDLType";
        public const string cSysParamName_FPGAVendor = "FPGAVendor";

        // Configurator names
        public const string cConfiguratorName_AndSimple = "AND000S";
        /// <summary>
        /// Values are kept exactly as written. Casing is not uniform, some upper case with
        /// underscores and some mixed case such as LogicPrims, so no single rule rebuilds them from
        /// the constant names. Every value in this group is distinct.
        /// </summary>
        public const string cConfiguratorName_BusJoiner = "J000S_000B";
        public const string cConfiguratorName_BusSplitter = "J000B_000S";
        public const string cConfiguratorName_FPGA_MCU32 = "FPGA_MCU32";
        public const string cConfiguratorName_WB_MEM_CTRL = "WB_MEM_CTRL";
        public const string cConfiguratorName_SineWaveTable = "SINE000W_000H";
        public const string cConfiguratorName_WB_Intercon = "WB_INTERCON";
        public const string cConfiguratorName_WB_DualMaster = "WB_DUALMASTER";
        /// <summary>
        /// Several values are prefixes of others: this one of WB_MULTIMASTER_OPENBUS, DIGITAL_IO of
        /// DIGITAL_IO_APPLICATION, and WB_SPI of WB_SPI_LED_DRIVER. Only a whole-string comparison
        /// tells them apart.
        /// </summary>
        public const string cConfiguratorName_WB_MultiMaster = "WB_MULTIMASTER";
        public const string cConfiguratorName_WB_MultiMasterOpenBus = "WB_MULTIMASTER_OPENBUS";
        public const string cConfiguratorName_WB_PRTIO = "WB_PRTIO";
        public const string cConfiguratorName_WB_CELLULAR = "WB_CELLULAR";
        public const string cConfiguratorName_WB_USB = "WB_USB";
        public const string cConfiguratorName_LogicPrims = "LogicPrims";
        public const string cConfiguratorName_FIRFilter = "FIR_FILTER";
        public const string cConfiguratorName_TSK165 = "TSK165";
        public const string cConfiguratorName_LogicAnalyser = "LogicAnalyser";
        public const string cConfiguratorName_WB_ASP = "WB_ASP";
        public const string cConfiguratorName_WB_VGA = "WB_VGA";
        public const string cConfiguratorName_OpenBusConnector = "OpenBusConnector";
        public const string cConfiguratorName_OpenBusDualConnector = "OpenBusDualConnector";
        public const string cConfiguratorName_DigitalIO = "DIGITAL_IO";
        public const string cConfiguratorName_DigitalIO_Application = "DIGITAL_IO_APPLICATION";
        public const string cConfiguratorName_CrossPointSwitch = "CrossPointSwitch";
        public const string cConfiguratorName_AB_SYSTEM = "AB_SYSTEM";
        public const string cConfiguratorName_WB_BOOTLOADER = "WB_BOOTLOADER";
        public const string cConfiguratorName_WB_Interface = "WB_INTERFACE";
        public const string cConfiguratorName_CustomInstrument = "CUSTOM_INSTRUMENT";
        public const string cConfiguratorName_Gate = "GENERIC_GATE";
        public const string cConfiguratorName_Bus_JS = "GENERIC_BUS_JS";
        public const string cConfiguratorName_Buffer = "GENERIC_BUFFER";
        public const string cConfiguratorName_Register = "GENERIC_REGISTER";
        public const string cConfiguratorName_WB_SPI = "WB_SPI";
        public const string cConfiguratorName_Fifo = "GENERIC_FIFO";
        public const string cConfiguratorName_Memory = "GENERIC_MEMORY";
        public const string cConfiguratorName_Multiplexer = "GENERIC_MULTIPLEXER";
        public const string cConfiguratorName_Counter = "GENERIC_COUNTER";
        public const string cConfiguratorName_Comparator = "GENERIC_COMPARATOR";
        public const string cConfiguratorName_Adder = "GENERIC_ADDER";
        public const string cConfiguratorName_MemoryInstrument = "MEMORY_INSTRUMENT";
        /// <summary>
        /// Mixed case here, unlike the upper-case WB_ entries around it, so a case-sensitive
        /// comparison needs this exact spelling.
        /// </summary>
        public const string cConfiguratorName_WB_OWM_MultiBus = "WB_OWM_MultiBus";
        public const string cConfiguratorName_ClockManager = "GENERIC_CLOCKMANAGER";
        public const string cConfiguratorName_PWM = "GENERIC_PWM";
        public const string cConfiguratorName_LED_CTRL = "LED_CTRL";
        /// <summary>
        /// LED_CTRL and WB_LED_CTRL are separate entries that differ only by the WB_ prefix.
        /// </summary>
        public const string cConfiguratorName_WB_LED_CTRL = "WB_LED_CTRL";
        public const string cConfiguratorName_PC_INTERFACE = "PC_INTERFACE";
        public const string cConfiguratorName_WB_MP3DEC = "WB_MP3DEC";
        public const string cConfiguratorName_ATMEL_TOUCH = "ATMEL_TOUCH";
        public const string cConfiguratorName_MICROCHIP_TOUCH = "MICROCHIP_TOUCH";
        public const string cConfiguratorName_MICROCHIP2_TOUCH = "MICROCHIP2_TOUCH";
        public const string cConfiguratorName_STMICROELECTRONICS_TOUCH = "STMICROELECTRONICS_TOUCH";
        public const string cConfiguratorName_CYPRESS_TOUCH = "CYPRESS_TOUCH";
        public const string cConfiguratorName_Barrier = "GENERIC_BARRIER";
        public const string cConfiguratorName_Divider = "GENERIC_DIVIDER";
        public const string cConfiguratorName_Multiplier = "GENERIC_MULTIPLIER";
        public const string cConfiguratorName_WB_SPI_LED_DRIVER = "WB_SPI_LED_DRIVER";
        public const string cConfiguratorName_Encoder = "GENERIC_ENCODER";
    }
}
