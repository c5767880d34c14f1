using System;
using System.Collections.Generic;
using Melnotro.Tests.GalroZo;
using Melnotro.WorkspaceManager.DataModel;
using RT_ClientServerInterface;
using RT_Workspace;
using Xunit;

namespace Melnotro.Tests.WorkspaceManagerDataModel
{
    /// <summary>
    /// A project's annotation file matched to its parts (the annotation's designators kept across
    /// a compile): each part gets the designator record whose unique path it shares. The parts and
    /// the host's client are handed in as the host would.
    /// </summary>
    public class AnnotationManagerTests : IDisposable
    {
        public AnnotationManagerTests()
        {
            DXP.GlobalVars.Client = HostObject.Of<IClient>(new Dictionary<string, Func<object[], object>>
            {
                ["GetDefaultExtensionForDocumentKind"] = a => "Annotation",
            });
        }

        public void Dispose() => DXP.GlobalVars.Client = null;

        private static IPart Part(string uniqueId) =>
            HostObject.Of<IPart>(new Dictionary<string, Func<object[], object>> { ["DM_UniqueId"] = a => uniqueId });

        [Fact]
        public void A_designator_record_is_given_to_one_part_only()
        {
            var annotation = new AnnotationManager(null);
            annotation.LoadFromAnnotationFile("/nonexistent/Board.PrjPcb");
            annotation.AddDesignatorRecord("R1", 1, "Sheet.SchDoc", string.Empty, @"\OLD\RES", "R1", false);
            var records = new List<DesignatorRecord>();

            annotation.MatchDesignatorRecordToParts(new List<IPart> { Part(@"\A\RES"), Part(@"\B\RES") }, records);

            Assert.Equal("R1", records[0]?.LogicalDesignator);
            Assert.Null(records[1]);
        }

        [Fact]
        public void An_empty_room_name_leaves_no_separator_in_the_designator_format()
        {
            Assert.Equal("$Component", SourceDocument.DeleteNamingElement("$Component_$RoomName", "$RoomName"));
        }
    }
}
