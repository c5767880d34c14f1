// The Spire.XLS stand-in's PDF output: each sheet's printed pages (Workbook.GetSplitPageInfo) as
// PDF pages of the paper's size, each cell's shown text at its place in Helvetica, at the print scale.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using ClosedXML.Excel;

namespace Spire.Xls
{
    /// <summary>
    /// Spire's PDF export draws each cell with its own font, fill, borders and images, but these
    /// pages carry only each cell's shown text in Helvetica and draw no lines, colours or pictures.
    /// </summary>
    internal static class PdfWriter
    {
        public static void Write(Workbook workbook, string fileName)
        {
            var contents = new List<(double Width, double Height, string Text)>();
            List<Dictionary<int, PageColRow>> pages = workbook.GetSplitPageInfo();
            for (int i = 0; i < pages.Count; i++)
            {
                Worksheet sheet = workbook.Worksheets[i];
                foreach (PageColRow page in pages[i].Values)
                    contents.Add(DrawPage(sheet, page));
            }
            if (contents.Count == 0)
                contents.Add((612, 792, ""));

            Encoding latin1 = Encoding.GetEncoding(28591);
            var objects = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [" + string.Join(" ", contents.Select((c, i) => $"{4 + 2 * i} 0 R")) + $"] /Count {contents.Count} >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
            };
            for (int i = 0; i < contents.Count; i++)
            {
                (double width, double height, string text) = contents[i];
                objects.Add($"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {Num(width)} {Num(height)}] /Resources << /Font << /F1 3 0 R >> >> /Contents {5 + 2 * i} 0 R >>");
                objects.Add($"<< /Length {latin1.GetByteCount(text)} >>\nstream\n{text}\nendstream");
            }

            using (var stream = new FileStream(fileName, FileMode.Create))
            {
                var offsets = new List<long>();
                void Put(string s)
                {
                    byte[] bytes = latin1.GetBytes(s);
                    stream.Write(bytes, 0, bytes.Length);
                }

                Put("%PDF-1.4\n");
                for (int i = 0; i < objects.Count; i++)
                {
                    offsets.Add(stream.Position);
                    Put($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
                }
                long xref = stream.Position;
                Put($"xref\n0 {objects.Count + 1}\n0000000000 65535 f \n");
                foreach (long offset in offsets)
                    Put(offset.ToString("D10") + " 00000 n \n");
                Put($"trailer\n<< /Size {objects.Count + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
            }
        }

        private static (double, double, string) DrawPage(Worksheet sheet, PageColRow page)
        {
            PageSetup setup = sheet.PageSetup;
            (double printableWidth, double printableHeight) = setup.PrintableSize;
            double width = printableWidth + (setup.LeftMargin + setup.RightMargin) * 72;
            double height = printableHeight + (setup.TopMargin + setup.BottomMargin) * 72;
            double scale = Workbook.PrintScale(sheet);

            var text = new StringBuilder();
            double top = height - setup.TopMargin * 72;
            for (int row = page.StartRow; row <= page.EndRow; row++)
            {
                double rowHeight = sheet.XL.Row(row).Height * scale;
                double left = setup.LeftMargin * 72;
                for (int col = page.StartCol; col <= page.EndCol; col++)
                {
                    IXLCell cell = sheet.XL.Cell(row, col);
                    string shown = cell.GetFormattedString();
                    if (shown.Length > 0)
                    {
                        double size = cell.Style.Font.FontSize * scale;
                        text.Append($"BT /F1 {Num(size)} Tf {Num(left + 2 * scale)} {Num(top - rowHeight + 3 * scale)} Td ({Escape(shown)}) Tj ET\n");
                    }
                    left += Workbook.ColumnWidthPoints(sheet.XL, col) * scale;
                }
                top -= rowHeight;
            }
            return (width, height, text.ToString());
        }

        private static string Num(double value) => value.ToString("0.##", CultureInfo.InvariantCulture);

        private static string Escape(string text)
        {
            var escaped = new StringBuilder();
            foreach (char c in text.Replace("\r", "").Replace('\n', ' '))
            {
                if (c == '\\' || c == '(' || c == ')')
                    escaped.Append('\\');
                // A character above 255 prints as '?' here, while Spire embeds fonts that can show
                // it.
                escaped.Append(c > 255 ? '?' : c);
            }
            return escaped.ToString();
        }
    }
}
