/*
 * Installs the host objects the comparison code reaches through globals, then runs comparators
 * over pairs of documents made in memory. Private static fields are written by reflection and the
 * client through its public setter, all with host objects that answer only the members named in
 * their dictionaries. Register builds the container with the change, comparison and difference
 * services and loads a difference manager with a reference document, a target document and one
 * project. Each test runs a comparator between BeginComparison and EndComparison, then reads
 * differences or component pairs. Dispose clears every global, because these statics are shared by
 * all tests in the process.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autofac;
using Changes.Interfaces;
using Comparators.Interfaces;
using ComparisonManager.Interfaces;
using Differences.Interfaces;
using DelphiObjects_Interfaces;
using DMObjectInteraction.Interfaces;
using Melnotro.Tests.GalroZo;
using Melnotro.WorkspaceManager.Changes;
using Melnotro.WorkspaceManager.Comparators;
using Melnotro.WorkspaceManager.Core;
using Melnotro.WorkspaceManager.Differences;
using RT_ProductFeatureInterfaces;
using RT_Workspace;
using Xunit;

namespace Melnotro.Tests.WorkspaceManagerComparators
{
    /// <summary>
    /// The comparison manager as the workspace manager registers it (169's Entry: the comparison
    /// manager from its factory, the change and difference services beside it), asked by the host for a
    /// document comparator over a difference manager holding two documents. The host's product
    /// features and workspace (the native workspace library, which Mono cannot load) are handed in
    /// as the host would.
    /// </summary>
    public class ComparisonManagerTests : IDisposable
    {
        /// <summary>
        /// The fields are static, so SetValue is called with a null target throughout.
        /// </summary>
        private static readonly FieldInfo ProductFeaturesField = typeof(EDP.GlobalVars).GetField("productFeatures", BindingFlags.NonPublic | BindingFlags.Static);
        private static readonly FieldInfo HelperField = typeof(DMObjectHelper).GetField("dmObjectHelper", BindingFlags.NonPublic | BindingFlags.Static);
        private static readonly FieldInfo WorkspaceField = typeof(EDP.GlobalVars).GetField("workspace", BindingFlags.NonPublic | BindingFlags.Static);

        public ComparisonManagerTests()
        {
            var none = new Dictionary<string, Func<object[], object>>();
            // Any ECO feature query is answered by an object with no answers at all.
            var wsm = Host<IWSMFeatures>(new Dictionary<string, Func<object[], object>> { ["GetECOFeatures"] = _ => Host<IECOFeatures>(none) });
            ProductFeaturesField.SetValue(null, Host<IProductFeatures>(new Dictionary<string, Func<object[], object>>
            {
                ["GetSystemFeatures"] = _ => Host<ISystemFeatures>(none),
                ["GetWSMFeatures"] = _ => wsm,
            }));
            // The helper approves every object for comparison and says every part has a unique id.
            // The same instance is reached both through the workspace and through the static
            // field.
            var helper = Host<IDMObjectHelper>(new Dictionary<string, Func<object[], object>>
            {
                ["IsValidForComparision"] = _ => true,
                ["Part_HasUniqueId"] = _ => true,
            });
            // The workspace host also implements IDelphiObjectFactory, added through the extra
            // types.
            WorkspaceField.SetValue(null, Host<IWorkspace>(new Dictionary<string, Func<object[], object>>
            {
                ["DM_MessagesManager"] = _ => Host<RT_ClientServerInterface.IDXPMessagesManager>(none),
                ["DMObjectHelper"] = _ => helper,
            }, typeof(IDelphiObjectFactory)));
            HelperField.SetValue(null, helper);
            var api = Host<RT_ClientServerInterface.IClientAPI_Interface>(new Dictionary<string, Func<object[], object>>
            {
                ["GetAnalyticsMonitor"] = _ => Host<RT_AnalyticsMonitorInterface.IAnalyticsMonitor>(none),
            });
            // The client's API hands out an analytics monitor that answers nothing.
            DXP.GlobalVars.Client = Host<RT_ClientServerInterface.IClient>(new Dictionary<string, Func<object[], object>> { ["GetClientAPI"] = _ => api });
        }

        public void Dispose()
        {
            HelperField.SetValue(null, null);
            DXP.GlobalVars.Client = null;
            ProductFeaturesField.SetValue(null, null);
            WorkspaceField.SetValue(null, null);
        }

        private static T Host<T>(Dictionary<string, Func<object[], object>> answers, params Type[] more) => HostObject.Of<T>(answers, more);

        /// <summary>
        /// A shared counter gives every identified object its own hash code.
        /// </summary>
        private static int lastIdentity;

        // A document or component of the host is one object: the comparators find its wrapper again by it.
        private static T Identified<T>(Dictionary<string, Func<object[], object>> answers, params Type[] more)
        {
            // self is captured before it is assigned, so Equals compares against the finished
            // object. Each object therefore equals only itself and keeps a fixed hash, which lets
            // comparators find its wrapper again. The caller's dictionary is changed in place.
            T self = default;
            int identity = ++lastIdentity;
            answers["Equals"] = a => ReferenceEquals(a[0], self);
            answers["GetHashCode"] = _ => identity;
            return self = Host<T>(answers, more);
        }

        private static (IComparisonManager, IDifferenceManager) Register(IDocument reference, IDocument target, IProject project)
        {
            // Each call registers the three services again and replaces the container, so each
            // test resolves services from a fresh container.
            var builder = IoCProvider.GetBuilder();
            builder.Register(c => ChangeServiceFactory.ChangeService).As<IChangeService>().SingleInstance();
            builder.Register(c => ComparisonManagerFactory.ComparisonManager).As<IComparisonManager>().SingleInstance();
            builder.Register(c => DifferenceServiceFactory.DifferenceService).As<IDifferenceService>().SingleInstance();
            IoCProvider.SetOrUpdateContainer(builder);
            // The manager is cleared before loading. Connective 1 is the reference and connective
            // 2 the target, both sides share one project, and differences are not shown.
            var manager = IoCProvider.Resolve<IDifferenceService>().CreateDocumentDifferenceManager();
            manager.Clear();
            manager.SetConnective1(reference);
            manager.SetConnective2(target);
            manager.SetProject1(project);
            manager.SetProject2(project);
            manager.SetShowDifferences(false);
            return (IoCProvider.Resolve<IComparisonManager>(), manager);
        }

        private static IProject Project() => Host<IProject>(new Dictionary<string, Func<object[], object>>
        {
            ["DM_ProjectFileName"] = _ => "Board.PrjPcb",
            ["DM_GetDifferenceLevel"] = _ => TDifferenceCheckLevel.eDifferenceCheck_On_CaseSensitive,
        });

        /// <summary>
        /// The component and rule lists are read at call time, so parts added after the document is
        /// made are still seen. A document without rules reports a count of 0.
        /// </summary>
        private static IDocument Document(string name, TWorkspaceObjectId kind, IProject project, List<IComponent> components, List<IRule> rules = null) => Identified<IDocument>(new Dictionary<string, Func<object[], object>>
        {
            ["DM_FileName"] = _ => name,
            ["DM_ObjectKind"] = _ => kind,
            ["DM_Project"] = _ => project,
            ["DM_ComponentCount"] = _ => components.Count,
            ["DM_Components"] = a => components[(int)a[0]],
            ["DM_RuleCount"] = _ => rules?.Count ?? 0,
            ["DM_Rules"] = a => rules[(int)a[0]],
        });

        /// <summary>
        /// The owner document is passed as a function and resolved on every call, so a part can be
        /// made before its document's variable is assigned. The object also implements
        /// IPartProperties.
        /// </summary>
        private static IComponent Component(Func<IDocument> document, string designator, string uniqueId, string comment) => Identified<IComponent>(new Dictionary<string, Func<object[], object>>
        {
            ["DM_ObjectKind"] = _ => TWorkspaceObjectId.eIdPart,
            ["DM_LogicalDesignator"] = _ => designator,
            ["DM_PhysicalDesignator"] = _ => designator,
            ["DM_CalculatedDesignator"] = _ => designator,
            ["DM_UniqueId"] = _ => uniqueId,
            ["DM_Comment"] = _ => comment,
            ["DM_ShortDescriptorString"] = _ => designator,
            ["DM_LongDescriptorString"] = _ => designator,
            ["DM_OwnerDocument"] = _ => document(),
            ["DM_OwnerDocumentName"] = _ => document().DM_FileName(),
        }, typeof(IPartProperties));

        [Fact]
        public void Comparing_two_documents_reports_their_differences_through_the_difference_manager()
        {
            var project = Project();
            // The variables start as null so the owner lambdas can capture them before the
            // documents exist.
            IDocument schematic = null, copy = null;
            var schematicParts = new List<IComponent>();
            var copyParts = new List<IComponent>();
            schematic = Document("Main.SchDoc", TWorkspaceObjectId.eIdDocumentSCH, project, schematicParts);
            copy = Document("Copy.SchDoc", TWorkspaceObjectId.eIdDocumentSCH, project, copyParts);
            schematicParts.Add(Component(() => schematic, "R1", "AAAAAAAA", "10k"));
            schematicParts.Add(Component(() => schematic, "R2", "BBBBBBBB", "1k"));
            copyParts.Add(Component(() => copy, "R1", "AAAAAAAA", "22k"));
            var (comparison, differences) = Register(schematic, copy, project);

            comparison.BeginComparison();
            var comparator = comparison.CreateDocumentComparator_Synchronizer(differences);
            // RunExt must report success before its differences are read. Resources are released
            // and the comparison ended in the reverse order of setup.
            Assert.True(comparator.RunExt());
            comparator.ReleaseResources();
            comparison.EndComparison();

            var kinds = new List<TDifferenceKind>();
            for (int i = 0; i < differences.GetDifferenceCount(); i++)
                kinds.Add(differences.GetDifference(i).GetDifferenceKind());
            // Sorting makes the check independent of the order in which differences are reported.
            kinds.Sort();
            // R1 matched by its unique id with another comment; R2 only in the reference.
            Assert.Equal(new[] { TDifferenceKind.eDifference_ExtraComponent, TDifferenceKind.eDifference_ComponentComment }, kinds.ToArray());
        }

        /// <summary>
        /// R1 shares both id and designator, R2 shares only its designator, and R3 has no
        /// counterpart. By unique id, R1 is linked and R2 and R3 stay unmatched (1 and 2). With
        /// eMapByAny, R2 is also linked by designator, leaving only R3 (2 and 1).
        /// </summary>
        [Theory]
        [InlineData(TComponentMappingMethod.eMapByUniqueId, 1)]
        [InlineData(TComponentMappingMethod.eMapByAny, 2)]
        public void Component_links_go_by_unique_id_then_by_designator_as_the_method_allows(TComponentMappingMethod method, int linked)
        {
            var project = Project();
            IDocument schematic = null, board = null;
            var schematicParts = new List<IComponent>();
            var boardParts = new List<IComponent>();
            schematic = Document("Main.SchDoc", TWorkspaceObjectId.eIdDocumentSCH, project, schematicParts);
            board = Document("Board.PcbDoc", TWorkspaceObjectId.eIdDocumentPCB, project, boardParts);
            schematicParts.Add(Component(() => schematic, "R1", "AAAAAAAA", "10k"));
            schematicParts.Add(Component(() => schematic, "R2", "BBBBBBBB", "1k"));
            schematicParts.Add(Component(() => schematic, "R3", "DDDDDDDD", "1k"));
            boardParts.Add(Component(() => board, "R1", "AAAAAAAA", "10k"));
            boardParts.Add(Component(() => board, "R2", "CCCCCCCC", "1k"));
            var (comparison, differences) = Register(schematic, board, project);

            comparison.BeginComparison();
            var linker = comparison.CreateDocumentComparator_ComponentLinker(differences);
            linker.SetComponentMappingMethod(method);
            Assert.True(linker.RunExt());
            // The pairs are read before ReleaseResources, while the linker still holds them.
            var components = linker.GetListPairs_Components();
            var links = new List<string>();
            for (int i = 0; i < components.GetMatchedPairCount(); i++)
            {
                var pair = components.GetMatchedPair(i);
                links.Add(pair.GetReferenceObject().DM_LongDescriptorString() + "=" + pair.GetTargetObject().DM_LongDescriptorString());
            }
            int unlinked = components.GetUnMatchedReferenceObjectCount();
            linker.ReleaseResources();
            comparison.EndComparison();

            // Take(linked) keeps just the expected prefix: "R1=R1" alone, or both pairs.
            Assert.Equal(new[] { "R1=R1", "R2=R2" }.Take(linked), links);
            Assert.Equal(3 - linked, unlinked);
        }

        // Links found broken by unique id are matched again by designator (automatically, as with no
        // one to ask); the pairs taken over are linked, so none of their components is left unmatched.
        [Fact]
        public void Components_linked_again_by_designator_are_not_left_unmatched()
        {
            // The client is replaced but keeps the same API. Its product info supports only the
            // "NoGUI" feature, so the run proceeds with no one to ask.
            var api = DXP.GlobalVars.Client.GetClientAPI();
            var noGui = Host<RT_ClientServerInterface.IProductInfo>(new Dictionary<string, Func<object[], object>> { ["SupportsUIFeature"] = a => (string)a[0] == "NoGUI" });
            DXP.GlobalVars.Client = Host<RT_ClientServerInterface.IClient>(new Dictionary<string, Func<object[], object>>
            {
                ["GetClientAPI"] = _ => api,
                ["ProductInfo"] = _ => noGui,
            });
            var project = Project();
            IDocument schematic = null, board = null;
            var schematicParts = new List<IComponent>();
            var boardParts = new List<IComponent>();
            schematic = Document("Main.SchDoc", TWorkspaceObjectId.eIdDocumentSCH, project, schematicParts);
            board = Document("Board.PcbDoc", TWorkspaceObjectId.eIdDocumentPCB, project, boardParts);
            schematicParts.Add(Component(() => schematic, "R1", "AAAAAAAA", "10k"));
            schematicParts.Add(Component(() => schematic, "R2", "BBBBBBBB", "1k"));
            boardParts.Add(Component(() => board, "R1", "AAAAAAAA", "10k"));
            boardParts.Add(Component(() => board, "R2", "CCCCCCCC", "1k"));
            var (comparison, differences) = Register(schematic, board, project);

            comparison.BeginComparison();
            var linker = comparison.CreateDocumentComparator_ComponentLinker(differences);
            linker.SetComponentMappingMethod(TComponentMappingMethod.eMapByUniqueId);
            // By unique id only R1 links. R2 (ids BBBBBBBB and CCCCCCCC) must be linked again by
            // designator, giving two pairs and no unmatched reference.
            Assert.True(linker.RunAskUserMatchByDesignators());
            var components = linker.GetListPairs_Components();
            int linked = components.GetMatchedPairCount(), unlinked = components.GetUnMatchedReferenceObjectCount();
            linker.ReleaseResources();
            comparison.EndComparison();

            Assert.Equal(2, linked);
            Assert.Equal(0, unlinked);
        }

        // A rule whose attributes end with the two mask expansion entries (no separator after them)
        // is compared like any other: the same rule on both sides differs in nothing.
        [Fact]
        public void A_rule_ending_with_the_mask_expansion_entries_is_compared()
        {
            var project = Project();
            IDocument schematic = null, copy = null;
            // Both sides get a rule with the same unique id, name and attribute string, each owned
            // by its own document.
            IRule Rule(Func<IDocument> document) => Identified<IRule>(new Dictionary<string, Func<object[], object>>
            {
                ["DM_ObjectKind"] = _ => TWorkspaceObjectId.eIdRule,
                ["DM_UniqueId"] = _ => "RULE0001",
                ["DM_RuleName"] = _ => "Mask",
                ["DM_Attributes"] = _ => "Expansion=4mil|SOLDERMASKEXPANSIONMODE=None|PASTEMASKEXPANSIONMODE=None",
                ["DM_OwnerDocument"] = _ => document(),
            });
            // The rule is created inside the argument list before schematic is assigned, which is
            // why its owner is read through a lambda.
            schematic = Document("Main.SchDoc", TWorkspaceObjectId.eIdDocumentSCH, project, new List<IComponent>(), new List<IRule> { Rule(() => schematic) });
            copy = Document("Copy.SchDoc", TWorkspaceObjectId.eIdDocumentSCH, project, new List<IComponent>(), new List<IRule> { Rule(() => copy) });
            var (comparison, differences) = Register(schematic, copy, project);

            comparison.BeginComparison();
            var comparator = comparison.CreateDocumentComparator_Synchronizer(differences);
            Assert.True(comparator.RunExt());
            comparator.ReleaseResources();
            comparison.EndComparison();

            // Identical rules must yield no differences at all.
            Assert.Equal(0, differences.GetDifferenceCount());
        }
    }
}
