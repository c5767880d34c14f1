/*
 * A PCB document owning one board, created in the constructor and exposed read-only through Board
 * and GetBoard. It overrides DocumentKind so the inherited GetDocumentKind reports "PCB", not
 * "Unknown".
 */
using System.Runtime.InteropServices;
using RT_Comparison.Interfaces;

namespace Melnotro.Implementation.PcbObjectModel
{
    /// <summary>
    /// PCB document
    /// </summary>
    internal class CMP_PCBDocument : CMP_Document, ICMP_PCBDocument
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CMP_PCBDocument()
        {
            // Id 0 selects the constructor that stores the id directly, so the board takes no
            // value from GlobalId.
            this.Board = new CMP_Board(0);
        }

        public override string DocumentKind { get; } = "PCB";

        /// <summary>
        /// PCB board
        /// </summary>
        public CMP_Board Board { get; }
        #region IPCBDocument Members
        #region IAPIPCBDocument Members
        /// <summary>
        /// Returns board
        /// </summary>
        /// <returns>Board</returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_Board GetBoard()
        {
            return this.Board;
        }
        #endregion
        #endregion //IPCBDocument Members
    }
}
