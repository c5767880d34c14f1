/*
 * Renders QR and Data Matrix symbols as text grids, with '1' for each dark module, '0' for each
 * light one, and one line per row. Empty input returns an empty string with width 0. Data Matrix
 * validity comes from the local size table, not from Barcoder.
 */
using Barcoder.DataMatrix;
using System.Text;

using Melnotro.RT_PCB;
using QRCoder;

namespace Melnotro.GraphicCodeGenerator
{
    public class GraphicCodeGeneratorImpl : global::RT_PCB.IPCB_GraphicCodeGenerator
    {
        private const string one = "1";
        private const string zero = "0";

        public string GetQrDataString(string argDataToQr, out int argDataStringWidth)
        {
            if (argDataToQr == "")
            {
                argDataStringWidth = 0;

                return "";
            }
            var arg = new QRCoder.QRCodeGenerator();
            QRCodeData qrCodeData = arg.CreateQrCode(argDataToQr, QRCoder.QRCodeGenerator.ECCLevel.M);

            AsciiQRCode qrCode = new AsciiQRCode(qrCodeData);
            // One character per module and no quiet zone, so the grid holds exactly the symbol's
            // modules.
            var dataStr = qrCode.GetGraphic(repeatPerModule: 1,
            drawQuietZones:
            false, darkColorString: one,
            whiteSpaceString: zero, endOfLine: Environment.NewLine);
            // The index of the first line break is the length of the first row, which is the
            // module width.
            argDataStringWidth = dataStr.IndexOf(Environment.NewLine);
            return dataStr.ToString();
        }

        public string GetDataMatrixDataString(string argDataToDataMatrix, out int argDataStringWidth)
        {
            if (argDataToDataMatrix == "")
            {
                argDataStringWidth = 0;

                return "";
            }

            DataMatrixCode barcode = DataMatrixEncoder.Encode(argDataToDataMatrix) as DataMatrixCode;
            argDataStringWidth = barcode.Bounds.X;
            int qty = barcode.Bounds.X * barcode.Bounds.Y;
            StringBuilder barcodeString = new StringBuilder();
            // Walks modules row by row, and j holds the previous row, so a line break is written
            // only when y advances and never before the first row.
            for (int i = 0, j = 0; i < qty; i++)
            {
                var x = i % barcode.Bounds.X;
                var y = i / barcode.Bounds.X;
                if (j != y)
                    barcodeString.AppendLine();
                barcodeString.Append(barcode.At(x, y) ? one : zero);
                j = y;
            }

            // Ends the last row with a line break as well.
            barcodeString.AppendLine();
            return barcodeString.ToString();
        }

        public bool IsValidDataMatrixString(string argDataToDataMatrix)
        {
            return DataMatrixHelper.IsValidDataMatrixString(argDataToDataMatrix);
        }
    }
}
