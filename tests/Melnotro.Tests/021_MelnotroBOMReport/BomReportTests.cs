/*
 * Tests how an output job locates its report template file, and how the report's column list
 * places newly shown columns, reports changes and reads widths. The constructor builds a temporary
 * tree with a project folder that holds Templates, plus a design templates folder. It then points
 * the global client at a client API that reports that folder, and Dispose undoes both.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DXP;
using Melnotro.BOM;
using Melnotro.BOM.Output.Config;
using Melnotro.BOM.Report;
using Melnotro.BOM.Report.ViewModels;
using Melnotro.Tests.GalroZo;
using RT_ClientServerInterface;
using RT_Workspace;
using Xunit;

namespace Melnotro.Tests.BOMReport
{
    /// <summary>
    /// The report's template file as an output job finds it, and its column list's placing and
    /// widths (the report window itself is WPF, which Mono lacks).
    /// </summary>
    public class BomReportTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own GUID-named folder; Dispose deletes it recursively.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "BomReport" + Guid.NewGuid().ToString("N"));

        public BomReportTests()
        {
            Directory.CreateDirectory(Path.Combine(folder, "Project", "Templates"));
            Directory.CreateDirectory(Path.Combine(folder, "DesignTemplates"));
            var clientApi = HostObject.Of<IClientAPI_Interface>(new Dictionary<string, Func<object[], object>> { ["SpecialFolder_DesignTemplates"] = a => Path.Combine(folder, "DesignTemplates") });
            // GlobalVars.Client is static state shared by every test, which is why Dispose sets it
            // back to null.
            GlobalVars.Client = HostObject.Of<IClient>(new Dictionary<string, Func<object[], object>> { ["GetClientAPI"] = a => clientApi });
        }

        public void Dispose()
        {
            GlobalVars.Client = null;
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// The configuration answers only the template file name and an empty vault GUID.
        /// </summary>
        private static IGeneralConfiguration Configuration(string templateFileName) => HostObject.Of<IGeneralConfiguration>(new Dictionary<string, Func<object[], object>>
        {
            ["get_TemplateFilename"] = a => templateFileName,
            ["get_TemplateVaultGuid"] = a => "",
        });

        [Fact]
        public void ATemplateIsFoundBesideTheProjectThenInTheDesignTemplatesFolder()
        {
            var project = HostObject.Of<IProject>(new Dictionary<string, Func<object[], object>> { ["DM_ProjectFullPath"] = a => Path.Combine(folder, "Project", "Board.PrjPcb") });
            var besideProject = Path.Combine(folder, "Project", "Templates", "BOM.xlt");
            File.WriteAllText(besideProject, "");
            File.WriteAllText(Path.Combine(folder, "DesignTemplates", "Default.xlt"), "");

            // The relative name "Templates/BOM.xlt" resolves against the project file's folder.
            // GetFullPath normalises the returned path so it compares equal to the expected one.
            Assert.Equal(besideProject, Path.GetFullPath(Configuration(Path.Combine("Templates", "BOM.xlt")).GetTemplateActualFileName(project)));
            // Default.xlt is not beside the project, so it is found in the design templates folder
            // reported by the client API.
            Assert.Equal(Path.Combine(folder, "DesignTemplates", "Default.xlt"), Configuration("Default.xlt").GetTemplateActualFileName(project));
            // A file found nowhere, and an empty name, both give an empty string rather than a
            // null or an exception.
            Assert.Equal("", Configuration("Missing.xlt").GetTemplateActualFileName(project));
            Assert.Equal("", Configuration("").GetTemplateActualFileName(project));
        }

        [Fact]
        public void AColumnMadeVisibleGoesAfterTheLastVisibleOneAndAnUnsetWidthReadsTheDefault()
        {
            var columns = new BomReportColumnsModel();
            // Every column asks this function for the current highest visible index; it returns -1
            // when there are no columns.
            int MaxVisibleIndex() => columns.BomColumns.Select(c => c.VisibleIndex).DefaultIfEmpty(-1).Max();
            // Comment starts visible at index 0, Value is hidden but holds index 4, and Footprint
            // is hidden with no index.
            var comment = new BomReportColumn("Comment", BomColumnSource.System, MaxVisibleIndex, null) { VisibleIndex = 0, Visible = true };
            var value = new BomReportColumn("Value", BomColumnSource.System, MaxVisibleIndex, null) { VisibleIndex = 4 };
            var footprint = new BomReportColumn("Footprint", BomColumnSource.System, MaxVisibleIndex, null) { VisibleIndex = -1 };
            columns.UpdateItems(new[] { comment, value, footprint });
            var changed = new List<string>();
            columns.ColumnChanged += (s, e) => changed.Add(((BomReportColumn)s).ParameterName + "." + e.PropertyName);

            // Showing Footprint places it after the highest index, 4, which belongs to the hidden
            // Value column, so Footprint gets 5.
            footprint.Visible = true;
            // Comment is already visible, so setting Visible again changes neither its index nor
            // the change events.
            comment.Visible = true;

            Assert.Equal(5, footprint.VisibleIndex);
            Assert.Equal(0, comment.VisibleIndex);
            // Only Footprint's two changes are reported, with Visible before VisibleIndex.
            Assert.Equal(new[] { "Footprint.Visible", "Footprint.VisibleIndex" }, changed);
            Assert.Equal(BomReportColumn.DefaultColumnWidth, value.Width);
            // Value has no width set, so it reads as the default, and NaN is treated the same as
            // unset.
            value.Width = double.NaN;
            Assert.Equal(BomReportColumn.DefaultColumnWidth, value.Width);
            // Matching by parameter name ignores case.
            Assert.True(value.Is("VALUE"));
        }
    }
}
