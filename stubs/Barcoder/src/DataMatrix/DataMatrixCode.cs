// Stand-in for the Barcoder library (see the README's stand-ins table): only what the tree calls.
namespace Barcoder.DataMatrix
{
    /// <summary>An encoded Data Matrix symbol: its modules, finder and clock patterns included.</summary>
    public class DataMatrixCode : IBarcode
    {
        private readonly bool[,] modules;

        internal DataMatrixCode(bool[,] modules)
        {
            this.modules = modules;
        }

        public Point Bounds => new Point(modules.GetLength(0), modules.GetLength(1));

        public bool At(int x, int y) => modules[x, y];
    }
}
