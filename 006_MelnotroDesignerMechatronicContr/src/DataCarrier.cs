namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// Specification of the supported hosting application types
    /// </summary>
    public enum HostingApplicationType
    {
        /// <summary>
        /// Selects which implementation IApplicationSpecific services have to support.
        /// </summary>
        HostPlatform,

        HostPlugin,

        HostPlugin3D,

        PCAD,

        PCB,
        Aca,
        Designer,
        Ecad,
        Mcad,
        Main,
        Melnotro,
        Easm,
        // Another version's name that part 009 reads.
        Standalone,
        MultiBoard,
        // Another version's name that part 195 reads.
        ELECTRICAL_MELNOTRO,
    }

    public enum HostProduct
    {
        MelnotroDesigner,
        Nexus,
        Solidworks,
        Creo,
        Inventor,
        Fusion,
        CircuitStudio,
        CircuitMaker,
        NX,

        /// <summary>
        /// Fallback when the host cannot be identified.
        /// </summary>
        Unknown,
        CreoManufacturing7,
        CreoParametric,
        ECAD,
        FileHost,
        MCADOther,
        MCADSw,
        Mcad,
        PCAD2006,
        Pcb,
        // Another version's name that part 009 reads.
        SolidworksIntegrationExtension,
        CoDesigner,
        // Another version's names that part 195 reads.
        DXP,
        Melmedex,
        DxpDesktopApp,
        DxpTerminalApp,
    }
}
