#pragma warning disable CA1710, CA1720, RS0016 // Use another Name of type.

namespace Melnotro.Comments.UI.Models
{
    /// <summary>
    /// The list of kinds (types) of documents.
    /// </summary>
    public enum DocumentKind
    {
        /// <summary>
        /// Unknown document.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Schematic document.
        /// </summary>
        Sch,
        /// <summary>
        /// PCB document.
        /// </summary>
        Pcb,
        /// <summary>
        /// Mechanical drawing document based on PCB.
        /// </summary>
        PcbDrawing,
        /// <summary>
        /// Mechanical drawing for Wire Harness feature (only for NIM-dependent projects).
        /// </summary>
        HarnessDrawing,
        /// <summary>
        /// Mechanical drawing for Multiboard feature (only for NIM-dependent projects).
        /// </summary>
        MultiBoardDrawing,
        /// <summary>
        /// BOM report.
        /// </summary>
        Bom,
        /// <summary>
        /// PCB project with supporting files. Note that this kind includes only PCB projects and does NOT include source control projects and mechatronic projects. Use DM_HasGeneralParameter() to specify mechatronic project, and DM_DocumentKind() to specify source control project.
        /// </summary>
        PcbProject,

        /// <summary>
        /// Panelization document.
        /// </summary>
        SdDoc,

        /// <summary>
        /// Multiboard assembly document.
        /// </summary>
        MbaDoc,
    }
}
