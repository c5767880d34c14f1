/*
 * Gets ActiveBOM managers from the factory singleton for a board-level project built with
 * HostObject. The constructor sets a global client whose members lead to a logger, and Dispose
 * clears it. One test walks the view modes and their effect on grouping and variants. The other
 * round-trips a BOM set through its parameter text and assigns it to a manager's options.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Melnotro.ActiveBOM;
using Melnotro.ActiveBOM.Options;
using Melnotro.ActiveBOM.Proxy;
using Melnotro.BOM;
using Melnotro.BOM.Options;
using DXP;
using Melnotro.Tests.GalroZo;
using RT_ClientServerInterface;
using RT_LoggerInterfaces;
using RT_BOM2;
using RT_Workspace;
using Xunit;
using ILogger = RT_LoggerInterfaces.ILogger;
using ParameterList = Melnotro.BOM.ParameterList;

namespace Melnotro.Tests.ActiveBOM
{
    /// <summary>
    /// The ActiveBOM manager of a project as the factory makes it (the host's RT_BOM2 path wraps it
    /// in a proxy that reads the Windows code page, so it runs on Windows only), and the options its
    /// view modes and BOM sets set.
    /// </summary>
    public class ActiveBomManagerFactoryTests : IDisposable
    {
        public ActiveBomManagerFactoryTests()
        {
            // Only the chain from GetClientAPI through GetLogManager to CreateLogger is answered.
            // The logger itself answers no members.
            var logger = HostObject.Of<ILogger>(new Dictionary<string, Func<object[], object>>());
            var logManager = HostObject.Of<ILogManager>(new Dictionary<string, Func<object[], object>> { ["CreateLogger"] = a => logger });
            var clientApi = HostObject.Of<IClientAPI_Interface>(new Dictionary<string, Func<object[], object>> { ["GetLogManager"] = a => logManager });
            GlobalVars.Client = HostObject.Of<IClient>(new Dictionary<string, Func<object[], object>> { ["GetClientAPI"] = a => clientApi });
        }

        public void Dispose() => GlobalVars.Client = null;

        /// <summary>
        /// A board-level project with no variants and a path under the temp folder. Nothing on disk
        /// is created.
        /// </summary>
        private static IProject Project() => HostObject.Of<IProject>(new Dictionary<string, Func<object[], object>>
        {
            ["DM_ObjectKind"] = a => TWorkspaceObjectId.eIdProjectBoardLevel,
            ["DM_ProjectFullPath"] = a => Path.Combine(Path.GetTempPath(), "Board.PrjPcb"),
            ["DM_ProjectFileName"] = a => "Board.PrjPcb",
            ["DM_ProjectVariantCount"] = a => 0,
        });

        [Fact]
        public void AProjectsManagerComesFromTheFactory_ItsViewModesSetGroupingAndVariants()
        {
            var manager = ActiveBomManagerFactory.Instance.GetManagerForProject(Project());

            Assert.True(manager.Options.AutoSupplierQuantity);
            // AutoSupplierQuantity stays true after being set to false.
            manager.Options.AutoSupplierQuantity = false;
            Assert.True(manager.Options.AutoSupplierQuantity);
            // ParametricVariant turns AutoGroup and MultiVariant off, and MultiAssemblyVariant
            // turns both on.
            manager.Options.ViewMode = ActiveBomViewMode.ParametricVariant;
            Assert.False(manager.Options.AutoGroup);
            Assert.False(manager.Options.MultiVariant);
            manager.Options.ViewMode = ActiveBomViewMode.MultiAssemblyVariant;
            Assert.True(manager.Options.AutoGroup);
            Assert.True(manager.Options.MultiVariant);
            // ToEDPViewMode maps the options' view mode to the host enum member of the same name.
            Assert.Equal(TActiveBomViewMode.MultiAssemblyVariant, manager.Options.ViewMode.ToEDPViewMode());
        }

        [Fact]
        public void ABomSetReadFromItsRecordReplacesColumnsSortAndFilters()
        {
            var manager = ActiveBomManagerFactory.Instance.GetManagerForProject(Project());
            // A Flat filter set before the BOM set must be gone after it is assigned.
            manager.Options.Filters[ActiveBomViewMode.Flat] = "[Old] = 1";
            var record = new BomSet();
            // The record is parsed from '|'-separated text. Its Columns value is quoted and
            // separated by '!', where Comment=120 gives a width and Quantity= gives none. BaseView
            // here corresponds to ActiveBomViewMode.Base.
            record.ImportFrom(ParameterList.FromString(
                "Name=Purchase|ViewMode=BaseView|ShowNotFitted=True|SortOrder=Comment=Descending|Columns.BaseView=\"Comment=120!Quantity=\"|Filter.BaseView=[Quantity] > 1", '|', true));
            // Exporting and re-importing into a new BomSet checks that the export carries every
            // field the import reads.
            var exported = new ParameterList();
            record.ExportTo(exported);
            var bomSet = new BomSet();
            bomSet.ImportFrom(ParameterList.FromString(exported.AsString(), '|', true));

            manager.Options.ActiveBomSet = bomSet;

            Assert.Equal(new[] { "Comment", "Quantity" }, manager.Options.VisibleColumns[ActiveBomViewMode.Base].Select(c => c.ColumnParameterName));
            // Quantity= with no number becomes a null width.
            Assert.Equal(new int?[] { 120, null }, manager.Options.VisibleColumns[ActiveBomViewMode.Base].Select(c => c.Width));
            Assert.Equal(ListSortDirection.Descending, manager.Options.SortOrder.Single().Item2);
            // A BOM set with an explicit sort order leaves AutoSort off.
            Assert.False(manager.Options.AutoSort);
            Assert.Equal("[Quantity] > 1", manager.Options.Filters[ActiveBomViewMode.Base]);
            // Filters for view modes the set does not name are removed, not kept.
            Assert.False(manager.Options.Filters.TryGetValue(ActiveBomViewMode.Flat, out _));
            // ShowNotFitted=True becomes IncludeNotFitted.All.
            Assert.Equal(IncludeNotFitted.All, manager.Options.IncludeNotFitted);
        }
    }
}
