/*
 * Takes a snapshot for one generator run: the current board, its printed-electronics data, and a
 * primitive provider and a layer provider picked from the user's Properties. Generator builds a
 * new instance after each OK or Apply and hands it to every tool, so all tools in a run share this
 * snapshot.
 */
using PatternsGen.Classes.Providers;
using PatternsGen.Classes.Tools;
using PCB;

namespace PatternsGen.Classes
{
    internal class ProgramData
    {
        public ProgramData(Properties properties)
        {
            var server = PCB.GlobalVars.PCBServer;
            this.Board = server.GetCurrentPCBBoard();
            // Null when the board does not implement IPCB_PrintedElectronics, or when no board is
            // open.
            this.PrintedElectronics = (this.Board as IPCB_PrintedElectronics)?.GetPrintedElectronics();

            if (properties.SelectionMode == Modes.mmAll)
            {
                this.PrimitiveProvider = new AllPrimitiveProvider(this);
            }
            else
            {
                this.PrimitiveProvider = new SelectedPrimitiveProvider(this);
            }

            if (properties.LayerMode == Modes.mmAll)
            {
                this.LayerProvider = new AllLayerProvider(this);
            }
            else if (properties.LayerOnTop == null && properties.LayerToCover == null)
            {
                this.LayerProvider = new SelectedLayerNotSpecifiedProvider(this);
            }
            else
            {
                this.LayerProvider = new SelectedLayerProvider(this);
            }

            this.Properties = properties;
        }

        public IPCB_Board Board { get; }

        public IPrintedElectronics PrintedElectronics { get; }

        public BasePrimitiveProvider PrimitiveProvider { get; }

        public BaseLayerProvider LayerProvider { get; }

        public Properties Properties { get; }
    }
}
