/*
 * Gets a document difference manager from the container, feeds it component-comment, extra-object
 * and extra-member differences, and checks the count, description, report lines and difference
 * kinds. CreateManager registers the change and difference services before resolving. It then sets
 * up two documents, Main.SchDoc and Board.PcbDoc, that belong to one project, and the project's
 * difference level is chosen by each test. That level decides which differences the manager keeps.
 * Report returns the report's items after its first one.
 */
using System;
using System.Collections.Generic;
using Autofac;
using Differences.Interfaces;
using Changes.Interfaces;
using Melnotro.Tests.GalroZo;
using Melnotro.WorkspaceManager.Changes;
using Melnotro.WorkspaceManager.Core;
using Melnotro.WorkspaceManager.Differences;
using RT_Workspace;
using Xunit;

namespace Melnotro.Tests.WorkspaceManagerDifferences
{
    /// <summary>
    /// The difference service as the workspace manager starts it (169's Entry registers the change
    /// and difference services in the container) and as the project's compare uses it (167: a
    /// document difference manager for two documents, filled by the comparators' callbacks and
    /// written out as the differences report). Messages are off, as in the project's BOM compare:
    /// the host's message panel comes from the native workspace library, which Mono cannot load.
    /// </summary>
    public class DifferenceServiceTests
    {
        private static IDifferenceManager CreateManager(TDifferenceCheckLevel level)
        {
            // Each call registers both services again before resolving, so no test depends on
            // another having built the container.
            var builder = IoCProvider.GetBuilder();
            // Both registrations hand out the factories' static service objects as single
            // instances.
            builder.Register(c => ChangeServiceFactory.ChangeService).As<IChangeService>().SingleInstance();
            builder.Register(c => DifferenceServiceFactory.DifferenceService).As<IDifferenceService>().SingleInstance();
            IoCProvider.SetOrUpdateContainer(builder);

            var project = Host<IProject>(new Dictionary<string, Func<object[], object>>
            {
                ["DM_ProjectFileName"] = _ => "Board.PrjPcb",
                ["DM_GetDifferenceLevel"] = _ => level,
            });
            var manager = IoCProvider.Resolve<IDifferenceService>().CreateDocumentDifferenceManager();
            // The manager is cleared first, then given both documents and the same project for
            // both sides.
            manager.Clear();
            manager.SetConnective1(Document("Main.SchDoc", project));
            manager.SetConnective2(Document("Board.PcbDoc", project));
            manager.SetProject1(project);
            manager.SetProject2(project);
            manager.SetShowDifferences(false);
            return manager;
        }

        private static T Host<T>(Dictionary<string, Func<object[], object>> answers) => HostObject.Of<T>(answers);

        private static IDocument Document(string name, IProject project) => Host<IDocument>(new Dictionary<string, Func<object[], object>>
        {
            ["DM_FileName"] = _ => name,
            ["DM_Project"] = _ => project,
        });

        /// <summary>
        /// A part whose short descriptor is its designator and whose owner document name is taken
        /// from the document's DM_FileName.
        /// </summary>
        private static IComponent Component(IDocument document, string designator, string comment) => Host<IComponent>(new Dictionary<string, Func<object[], object>>
        {
            ["DM_ObjectKind"] = _ => TWorkspaceObjectId.eIdPart,
            ["DM_Comment"] = _ => comment,
            ["DM_ShortDescriptorString"] = _ => designator,
            ["DM_OwnerDocument"] = _ => document,
            ["DM_OwnerDocumentName"] = _ => document.DM_FileName(),
        });

        private static List<string> Report(IDifferenceManager manager)
        {
            var report = new DXP.ADStrings();
            manager.GetDifferencesReport(report);
            var lines = new List<string>();
            // Starts at 1, so the report's first item is left out.
            for (int i = 1; i < report.GetCount(); i++)
                lines.Add(report.GetItem(i));
            return lines;
        }

        [Fact]
        public void Compare_of_two_documents_reports_its_differences_by_kind()
        {
            var manager = CreateManager(TDifferenceCheckLevel.eDifferenceCheck_On_CaseSensitive);
            var schematic = (IDocument)manager.GetConnective1();
            var board = (IDocument)manager.GetConnective2();

            // The comment differs between the sides (10k against 22k) for the same designator R1.
            manager.CreateDifferenceObject_ComponentComment(Component(schematic, "R1", "10k"), Component(board, "R1", "22k"), schematic, board);
            // The extra components sit on the board side, and no second object is passed (null).
            manager.CreateDifferenceObject_ExtraObject(board, schematic, board, null, Component(board, "R10", "1k"));
            manager.CreateDifferenceObject_ExtraObject(board, schematic, board, null, Component(board, "R2", "1k"));

            Assert.Equal(3, manager.GetDifferenceCount());
            // A connective is described as its kind followed by its file name in brackets.
            Assert.Equal("Document [Main.SchDoc]", manager.GetConnective1Description());
            // Fields are separated by '|'. They hold the project, both document names and kinds,
            // the difference name, each side's description (comment plus [designator], empty on a
            // side without an object), the actions, and a final number: 2 for extra components and
            // 1 for the comment. The expected order (R2, R10, comment) is not the order of
            // insertion, so the test pins down the order the report applies.
            Assert.Equal(new[]
            {
                "Board.PrjPcb|Main.SchDoc|Board.PcbDoc|Document|Document|Extra Components||[R2]|No Action|No Action||||No Action   |2",
                "Board.PrjPcb|Main.SchDoc|Board.PcbDoc|Document|Document|Extra Components||[R10]|No Action|No Action||||No Action   |2",
                "Board.PrjPcb|Main.SchDoc|Board.PcbDoc|Document|Document|Different Comments|10k [R1]|22k [R1]|No Action|No Action||||No Action   |1",
            }, Report(manager));
        }

        [Fact]
        public void Project_check_levels_drop_ignored_and_case_only_differences()
        {
            var off = CreateManager(TDifferenceCheckLevel.eDifferenceCheck_Off);
            var offSchematic = (IDocument)off.GetConnective1();
            // At Off, even a real comment change adds no difference.
            off.CreateDifferenceObject_ComponentComment(Component(offSchematic, "R1", "10k"), Component(offSchematic, "R1", "22k"), offSchematic, offSchematic);
            Assert.Equal(0, off.GetDifferenceCount());

            var on = CreateManager(TDifferenceCheckLevel.eDifferenceCheck_On);
            var schematic = (IDocument)on.GetConnective1();
            // At On, "10k" and "10K" count as equal.
            on.CreateDifferenceObject_ComponentComment(Component(schematic, "R1", "10k"), Component(schematic, "R1", "10K"), schematic, schematic);
            Assert.Equal(0, on.GetDifferenceCount());
            // A real change, 10k to 22k, is kept at On.
            on.CreateDifferenceObject_ComponentComment(Component(schematic, "R2", "10k"), Component(schematic, "R2", "22k"), schematic, schematic);
            Assert.Equal(1, on.GetDifferenceCount());
        }

        [Fact]
        public void Extra_objects_and_members_take_their_kind_from_the_object_and_its_parent()
        {
            var manager = CreateManager(TDifferenceCheckLevel.eDifferenceCheck_On_CaseSensitive);
            var board = (IDocument)manager.GetConnective2();
            // A minimal object with a kind, and one name used for both descriptors.
            IDMObject Object(TWorkspaceObjectId kind, string name) => Host<IDMObject>(new Dictionary<string, Func<object[], object>>
            {
                ["DM_ObjectKind"] = _ => kind,
                ["DM_ShortDescriptorString"] = _ => name,
                ["DM_LongDescriptorString"] = _ => name,
            });

            // Arguments are the board, the member net and the member's parent. The parent's kind
            // (xNet or net class) decides which extra-member kind results.
            manager.CreateDifferenceObject_ExtraMember(board, null, board, null, Object(TWorkspaceObjectId.eIdNet, "GND"), null, Object(TWorkspaceObjectId.eIdxNet, "X1"));
            manager.CreateDifferenceObject_ExtraMember(board, null, board, null, Object(TWorkspaceObjectId.eIdNet, "VCC"), null, Object(TWorkspaceObjectId.eIdNetClass, "Power"));
            // A bus added as an extra object adds no difference: three calls give only two kinds.
            manager.CreateDifferenceObject_ExtraObject(board, null, board, null, Object(TWorkspaceObjectId.eIdBus, "D[0..7]"));

            var kinds = new List<TDifferenceKind>();
            for (int i = 0; i < manager.GetDifferenceCount(); i++)
                kinds.Add(manager.GetDifference(i).GetDifferenceKind());
            // Sorted by enum value, so the check does not depend on the order the differences were
            // created.
            kinds.Sort();
            Assert.Equal(new[] { TDifferenceKind.eDifference_ExtraNetClassMember, TDifferenceKind.eDifference_ExtraxNetMember }, kinds.ToArray());
        }
    }
}
