/*
 * Exports a small BOM, built from the engine's schema, through the export factory's manager to
 * CSV, simple CSV, Excel and PDF. Each file is read back to check quoting, cell types and drawn
 * text. Each test instance works in its own temp directory, and the constructor sets the global
 * client the exporters read product info from; Dispose clears it. Bom wires a manager whose
 * options, headers and schema come from dictionaries, and Export runs one exporter by name and
 * returns the single file it reports.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ClosedXML.Excel;
using DXP;
using Melnotro.BOM;
using Melnotro.BOM.Export;
using Melnotro.BOM.Options;
using Melnotro.BOM.Schema;
using Melnotro.Tests.GalroZo;
using RT_ClientServerInterface;
using Xunit;

namespace Melnotro.Tests.BOMExport
{
    /// <summary>
    /// The BOM export manager (015), loaded as the BOM loads it (BomExportFactory), exporting a BOM
    /// of the engine's own components (011) to text, Excel (018 on the Spire.XLS stand-in) and PDF (193).
    /// </summary>
    public class BomExportTests : IDisposable
    {
        /// <summary>
        /// A new GUID per test instance, so runs never share files.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "bom-export-" + Guid.NewGuid().ToString("N"));

        public BomExportTests()
        {
            Directory.CreateDirectory(dir);
            var productInfo = HostObject.Of<IProductInfo>(new Dictionary<string, Func<object[], object>>());
            GlobalVars.Client = HostObject.Of<IClient>(new Dictionary<string, Func<object[], object>> { ["ProductInfo"] = a => productInfo });
        }

        public void Dispose()
        {
            GlobalVars.Client = null;
            // The recursive delete removes every exported file along with the directory.
            Directory.Delete(dir, true);
        }

        /// <summary>A BOM whose visible columns are Designator, Comment and Quantity, one row a component.</summary>
        private static IBomManager Bom(params (string Designator, string Comment, int Quantity)[] rows)
        {
            // Each visible column is paired with 100. The header answer returns its argument, so
            // exported headers read Designator, Comment and Quantity.
            var columns = new[] { "Designator", "Comment", "Quantity" }.Select(c => Tuple.Create(c, 100)).ToList();
            var options = HostObject.Of<IBomManagerOptions>(new Dictionary<string, Func<object[], object>>
            {
                ["get_VisibleOrder"] = a => HostObject.Of<IBomVisibleOrderOption>(new Dictionary<string, Func<object[], object>> { ["GetEnumerator"] = b => columns.GetEnumerator() }),
                ["get_ColumnsOptions"] = a => HostObject.Of<IColumnsOption>(new Dictionary<string, Func<object[], object>> { ["GetHeader"] = b => b[0] }),
            });
            // Declared before the manager so the get_Schema answer can capture it; CreateSchema
            // needs the manager, so the variable is filled afterwards.
            IBomSchema schema = null;
            var manager = HostObject.Of<IBomManager>(new Dictionary<string, Func<object[], object>>
            {
                ["get_Options"] = a => options,
                ["get_Schema"] = a => schema,
                ["get_Variants"] = a => Enumerable.Empty<string>(),
            });
            schema = BomSchema.Factory.CreateSchema(manager);
            foreach (var (designator, comment, quantity) in rows)
            {
                // Quantity is given at creation; Designator and Comment are set as parameters.
                var component = BomSchema.Factory.CreateComponent(schema, null, quantity);
                component.Parameters.Set("Designator", designator);
                component.Parameters.Set("Comment", comment);
                schema.Components.Add(component);
            }
            return manager;
        }

        private string Export(string exporter, string file, IBomManager bom)
        {
            var configuration = new Configuration { OutputFile = Path.Combine(dir, file) };
            // Assert.Single fails if the exporter reports no file or several; the returned path is
            // the file the test reads.
            return Assert.Single(BomExportFactory.ExportManager.Export(exporter, bom, configuration, null));
        }

        [Fact]
        public void TheBomIsExportedAsCsvExcelAndPdf()
        {
            // The first row holds a comma and embedded quotes, and the second a comment starting
            // with '='.
            var bom = Bom(("R1, R2", "10k \"1%\"", 2), ("C1", "=100n", 1));

            string[] csv = File.ReadAllLines(Export("CSV", "bom.csv", bom));
            Assert.Equal("Designator,Comment,Quantity", csv[0]);
            // Every value is quoted and inner quotes are doubled; the line after the header is
            // skipped.
            Assert.Equal(new[] { "\"R1, R2\",\"10k \"\"1%\"\"\",\"2\"", "\"C1\",\"=100n\",\"1\"" }, csv.Skip(2));
            // The simple form writes Comment, an empty field, Quantity, Designator and another
            // empty field, all quoted.
            Assert.Contains("\"10k \"\"1%\"\"\",\"\",\"2\",\"R1, R2\",\"\"", File.ReadAllLines(Export("SimpleCSV", "simple.csv", bom)));

            using (var workbook = new XLWorkbook(Export("Excel", "bom.xlsx", bom)))
            {
                var sheet = workbook.Worksheet(1);
                Assert.Equal("Designator", sheet.Cell(1, 1).GetText());
                // Texts stay texts (a comment that looks like a formula too); numbers are numbers.
                Assert.Equal("10k \"1%\"", sheet.Cell(2, 2).GetText());
                Assert.False(sheet.Cell(3, 2).HasFormula);
                Assert.Equal("=100n", sheet.Cell(3, 2).GetText());
                Assert.Equal(2, sheet.Cell(2, 3).GetDouble());
            }

            // Code page 28591 (ISO-8859-1) maps every byte to one character, so the binary file
            // reads as text without decoding errors.
            string pdf = File.ReadAllText(Export("PDF", "bom.pdf", bom), Encoding.GetEncoding(28591));
            Assert.StartsWith("%PDF-", pdf);
            // The PDF is searched for the literal strings drawn with the Tj operator.
            Assert.Contains("(10k \"1%\") Tj", pdf);
            Assert.Contains("(=100n) Tj", pdf);
        }

        /// <summary>The export's settings as the caller fills them (BomExportConfiguration reads the Windows code page).</summary>
        private sealed class Configuration : IBomExportConfiguration
        {
            public string OutputFile { get; set; }
            public string TemplateFilePath { get; set; }
            public IParameterList Parameters { get; } = new Melnotro.BOM.ParameterList();
            /// <summary>
            /// Text output defaults to UTF-8.
            /// </summary>
            public Encoding Encoding { get; set; } = Encoding.UTF8;
            /// <summary>
            /// Page options answer only PaperIndexUnknown (true) and PrintScale (1.0).
            /// </summary>
            public IBomPageOptions PageOptions { get; } = HostObject.Of<IBomPageOptions>(new Dictionary<string, Func<object[], object>>
            {
                ["get_PaperIndexUnknown"] = a => true,
                ["get_PrintScale"] = a => 1.0,
            });
            public bool ApplyPageOptionsForTemplatedOutput { get; set; }
            public bool FullMarkupForNotTemplatedOutput { get; set; }
        }
    }
}
