namespace Melnotro.Designer.SystemDesign.Implementation.Hosting
{
    /// <summary>
    /// Specifies possible directions of cross-probing.
    /// </summary>
    public enum CrossProbeDirection
    {
        /// <summary>
        /// Probing the PCB.
        /// </summary>
        PCB, 

        /// <summary>
        /// Probing the Schematic.
        /// </summary>
        SCH,  

        /// <summary>
        /// Probing the FPGA block symbol.
        /// </summary>
        MBS,  

        /// <summary>
        /// Probing the FPGA block symbol associated core.
        /// </summary>
        MBA, 

        /// <summary>
        /// Probing the FPGA block symbol associated HDL.
        /// </summary>
        HAR,
    }
}
