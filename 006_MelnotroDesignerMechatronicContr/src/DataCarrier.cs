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
        Easm,
        MultiBoard,
        // Other versions' names of the PCB editor's host: 009's project, multi-board and indication
        // services (Melnotro), its connection, settings and UI services (Standalone), 195's hosting
        // service (ELECTRICAL_MELNOTRO), beside 009's board design service and 008's panel (PCB).
        Melnotro = PCB,
        Standalone = PCB,
        ELECTRICAL_MELNOTRO = PCB,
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
