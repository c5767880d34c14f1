using System;
using System.Collections.Generic;
using System.Linq;
using GalroZo.Source_Code.Models;
using RT_Workspace;
using Xunit;

namespace Melnotro.Tests.GalroZo
{
    /// <summary>
    /// The board line of a BOM: named by the project's "Board Part Number" (any letter case) when it
    /// has a value, else by the project file; the number is also sent as "Part Number".
    /// </summary>
    public class ProjectPartNumberEntityTests
    {
        private static ProjectPartNumberEntity Board(string boardPartNumber)
        {
            var parameter = HostObject.Of<IParameter>(new Dictionary<string, Func<object[], object>>
            {
                ["DM_Name"] = a => "BOARD PART NUMBER",
                ["DM_Value"] = a => boardPartNumber
            });
            return new ProjectPartNumberEntity(HostObject.Of<IProject>(new Dictionary<string, Func<object[], object>>
            {
                ["DM_ProjectFileName"] = a => "/designs/Board.PrjPcb",
                ["DM_ParameterCount"] = a => 1,
                ["DM_Parameters"] = a => parameter
            }));
        }

        [Fact]
        public void BoardPartNumberNamesTheBoardLine()
        {
            var board = Board("PCB-100");

            Assert.Equal("PCB-100", board.Name);
            Assert.Equal("PCB-100", board.Properties.Single(p => p.Name == "Part Number").Value);
        }

        [Fact]
        public void EmptyBoardPartNumberFallsBackToTheProjectFile()
        {
            Assert.Equal("Board.PrjPcb", Board("").Name);
        }
    }
}
