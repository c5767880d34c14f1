/*
 * Drives a local-library search source without a running host. Components and libraries are host
 * objects whose members answer from name-keyed lambdas. The source loads them once through the
 * library's First/Next enumeration. Each query then goes through SearchAsync and GetPageAsync,
 * blocking on Result, before the page's names or component info are compared. The last two tests
 * instead put a HostClient with chosen options into DXP.GlobalVars.Client, and one of them also
 * registers a library server and replaces a private helper factory. Those tests put all that
 * global state back in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Melnotro.Edp.ComponentSearch.ClientWrapper;
using Melnotro.Edp.ComponentSearch.ClientWrapper.SearchSource;
using Melnotro.Edp.ComponentSearch.ClientWrapper.Utils;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.Interfaces.Dto;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;
using Melnotro.Tests.GalroZo;
using RT_IntegratedLibrary;
using Xunit;

namespace Melnotro.Tests.ComponentSearchClient
{
    /// <summary>
    /// Part 061's search of a local library: components scored by keyword (name first, a match at
    /// the start counting double), narrowed by parameter filters, sorted by value codes; the
    /// parameters shown per library kind; and the host's internal options that let local libraries
    /// in at all (read through the host stand-in's client).
    /// </summary>
    public class LocalLibrarySearchTests
    {
        /// <summary>
        /// Parameters are alternating name and value strings joined by NUL characters, which is how
        /// GetParametersAsString hands them to the source. The GUID is derived from the name, so
        /// components with distinct names get distinct GUIDs.
        /// </summary>
        private static ILibraryComponentData Component(string name, params string[] parameters) =>
            HostObject.Of<ILibraryComponentData>(new Dictionary<string, Func<object[], object>>
            {
                { "GUID", _ => name + "-guid" },
                { "Name", _ => name },
                { "GetParametersAsString", _ => string.Join("\0", parameters) },
            });

        /// <summary>
        /// The captured index is the enumerator's only state. First resets it to zero and returns
        /// the first component, and Next advances it and returns null past the end, which ends the
        /// load. An empty components array makes First throw.
        /// </summary>
        private static LocalLibrarySearchSource Library(TLibraryType kind, params ILibraryComponentData[] components)
        {
            var next = 0;
            var data = HostObject.Of<ILibraryData>(new Dictionary<string, Func<object[], object>>
            {
                { "GUID", _ => "lib-guid" },
                { "Name", _ => "Resistors" },
                { "FilePath", _ => "/libraries/Resistors.IntLib" },
                { "Kind", _ => kind },
                { "First", _ => components[next = 0] },
                { "Next", _ => ++next < components.Length ? components[next] : null },
            });
            // Every dependency except the library data is null; the loading call below fills the
            // source straight from that data.
            var source = new LocalLibrarySearchSource(null, null, null, null, data);
            source.LoadComponentsFromNotInstalledLibrary(data);
            return source;
        }

        /// <summary>
        /// Each call builds a fresh request with a page size of 50. A sort is added only when a
        /// field is named, and it is always ascending; the filter, if given, is the only group
        /// applied. The page is waited on synchronously, so a search that never completes hangs the
        /// test.
        /// </summary>
        private static string[] Search(LocalLibrarySearchSource source, string keyword, FilterGroup filter = null, string sortField = null)
        {
            var sort = sortField == null ? null : new[] { new CustomColumnSortDescription { Header = sortField, IsSortedAscending = true } };
            var request = new SearchRequest(keyword, null, 50, new FiltersToApply(filter == null ? null : new[] { filter }, null, true), false, sort, false, false);
            var page = source.SearchAsync(request).Result.GetPageAsync(CancellationToken.None).Result;
            return page.Items.Select(c => c.Name).ToArray();
        }

        /// <summary>
        /// Builds a one-value filter on the Tolerance parameter; the condition decides whether a
        /// component's value must equal or differ from it.
        /// </summary>
        private static FilterGroup Tolerance(string value, EqualityCondition condition) =>
            new FilterGroup("Tolerance", "Tolerance", "Tolerance", false, new[] { new ParameterFilterValue(value, value, condition) }, ValueDescriptor.Default);

        [Fact]
        public void KeywordSearchRanksNameMatchesAndMatchesAtTheStartFirst()
        {
            var source = Library(TLibraryType.ltIntegrated,
                Component("RES-10K", "Description", "Resistor"),
                Component("CAP-1U", "Description", "10k pull-up partner"),
                Component("10K-RES", "Description", "Resistor"),
                Component("LED-RED", "Value", "red"));

            // Traced: "10K-RES" matches at the start of its name and ranks first, "RES-10K"
            // matches later in its name, and "CAP-1U" matches only in its description. "LED-RED"
            // does not match and is left out. Case is ignored, since "10k" finds "10K".
            Assert.Equal(new[] { "10K-RES", "RES-10K", "CAP-1U" }, Search(source, "10k"));
            // A wildcard pattern may match anywhere in a value.
            Assert.Equal(new[] { "10K-RES" }, Search(source, "*10*RES*"));
            // A bare wildcard keeps every component, including those that match nothing else.
            Assert.Equal(4, Search(source, "*").Length);
        }

        [Fact]
        public void SortingByScoreKeepsTheKeywordAndAWildcardMatchesInsideAValue()
        {
            var source = Library(TLibraryType.ltIntegrated,
                Component("RES-10K", "Description", "Resistor"),
                Component("CAP-1U", "Description", "10k pull-up partner"),
                Component("LED-RED", "Value", "red"));

            // Sorting by the "<score>" column keeps the keyword ranking, so the name match still
            // precedes the description match.
            Assert.Equal(new[] { "RES-10K", "CAP-1U" }, Search(source, "10k", sortField: "<score>"));
            // "RES-10K" has ES followed later by 10 in its name. "CAP-1U"'s description has 10 but
            // no ES before it, so it drops out.
            Assert.Equal(new[] { "RES-10K" }, Search(source, "*ES*10*"));
        }

        [Fact]
        public void FiltersAndSortingFollowTheParameterValues()
        {
            // The Value fields are RKM codes: 100R is 100, 4K7 is 4700 and 10K is 10000, which is
            // why the ascending Value sort below yields R3, R2, R1.
            var source = Library(TLibraryType.ltDatabase,
                Component("R1", "Tolerance", "1%", "Value", "10K"),
                Component("R2", "Tolerance", "5%", "Value", "4K7"),
                Component("R3", "Value", "100R"));

            // Only R1 has a Tolerance of 1%. R3, which has no Tolerance at all, fails an equals
            // filter with a non-empty value.
            Assert.Equal(new[] { "R1" }, Search(source, "", Tolerance("1%", EqualityCondition.Equal)));
            // A component without the parameter passes a "differs" filter and an empty "equals" one.
            Assert.Equal(new[] { "R2", "R3" }, Search(source, "", Tolerance("1%", EqualityCondition.NotEqual)));
            Assert.Equal(new[] { "R3" }, Search(source, "", Tolerance("", EqualityCondition.Equal)));
            // Fields named Value, Res or Cap sort by their RKM codes.
            Assert.Equal(new[] { "R3", "R2", "R1" }, Search(source, "", sortField: "Value"));
        }

        [Fact]
        public void ShownParametersDependOnTheLibraryKind()
        {
            // Again name/value pairs: Description is "Pull-up", Library Ref is "RES" and
            // Designator is "R?".
            var parameters = new[] { "Description", "Pull-up", "Library Ref", "RES", "Designator", "R?" };
            // Both libraries hold the same single component and differ only in kind. Single()
            // fails the test if a search returns anything but one item.
            var integrated = (IComponentInfo)Library(TLibraryType.ltIntegrated, Component("R1", parameters)).SearchAsync(
                new SearchRequest("", null, 50, new FiltersToApply(null, null, true), false, null, false, false)).Result.GetPageAsync(CancellationToken.None).Result.Items.Single();
            var database = Library(TLibraryType.ltDatabase, Component("R1", parameters)).SearchAsync(
                new SearchRequest("", null, 50, new FiltersToApply(null, null, true), false, null, false, false)).Result.GetPageAsync(CancellationToken.None).Result.Items.Single();

            Assert.Equal("Pull-up", integrated.Description);
            // The integrated library shows Description, Library Ref and a Library column but not
            // Designator, which the database library in the next assertion keeps.
            Assert.Equal(new[] { "Description", "Library Ref", "Library" }, integrated.DisplayedParameters.Select(p => p.Name));
            Assert.Equal(new[] { "Description", "Library Ref", "Designator", "Library" }, database.DisplayedParameters.Select(p => p.Name));
            // The key is lower case, and the Library value comes from the library's Name, not its
            // file path.
            Assert.Equal("Resistors", database.DisplayedParametersValuesByName["library"]);
            Assert.False(database.IsManaged);
            // The unique id is the library's file path with the component name appended directly,
            // with no separator.
            Assert.Equal("/libraries/Resistors.IntLibR1", database.GetUniqueId());
        }

        [Fact]
        public void LocalLibrariesStayOutWhenTheHostOptionsTurnThemOff()
        {
            // InternalOptions below reads its settings from this dictionary, and keys left out
            // take the defaults asserted after.
            DXP.GlobalVars.Client = new Host.HostClient(new StringWriter(), null, new Dictionary<string, string>
            {
                { "Legacy.UnManagedLibraries", "false" },
                { "ComponentSearch.BackgroundCaching.Threads", "8" },
            });
            try
            {
                var options = new Melnotro.Edp.ComponentSearch.ClientWrapper.Utils.InternalOptions();
                // Legacy.UnManagedLibraries set to "false" is the option that keeps local
                // libraries out.
                Assert.False(options.IsLegacyLibrarySupported);
                // A missing option turns background caching on and global libraries off.
                Assert.True(options.IsBackgroundCachingEnabled);
                Assert.Equal(8, options.BackgroundCachingThreads);
                Assert.False(options.IsGlobalLibrariesLogicEnabled);

                // Given no library manager and with legacy libraries off, the provider returns no
                // sources at all.
                Assert.Empty(new ClientSearchSourceProvider(null, options).GetSearchSources());
            }
            finally
            {
                // Resetting the global client keeps this test's options from reaching later tests.
                DXP.GlobalVars.Client = null;
            }
        }

        [Fact]
        public void LocalLibrariesLeaveTheSourcesOnceASearchAsksForManagedSourcesOnly()
        {
            // A real temporary file backs the library's FilePath, and it is deleted in finally.
            var file = Path.GetTempFileName();
            var library = HostObject.Of<ILibraryData>(new Dictionary<string, Func<object[], object>>
            {
                { "GUID", _ => "lib-guid" },
                { "Name", _ => "Resistors" },
                { "FilePath", _ => file },
                { "Kind", _ => TLibraryType.ltIntegrated },
                { "Activated", _ => true },
            });
            // The reader reports one library and returns that same object for every Get call.
            var reader = HostObject.Of<ILibraryDataReader>(new Dictionary<string, Func<object[], object>> { { "Count", _ => 1 }, { "Get", _ => library } });
            // The module answers to the name IntegratedLibrary, hands out the reader above, and
            // also implements ILibraryServer.
            var server = HostObject.Of<RT_ClientServerInterface.IServerModule>(new Dictionary<string, Func<object[], object>>
            {
                { "GetModuleName", _ => "IntegratedLibrary" },
                { "GetDataReader", _ => reader },
            }, typeof(ILibraryServer));
            var client = new Host.HostClient(new StringWriter(), null, new Dictionary<string, string>());
            client.RegisterModule(server, out _);
            DXP.GlobalVars.Client = client;
            // The host's helper lists a library's sub-libraries: it has none.
            var helperFactory = typeof(Basic.DotNetHelpers).GetField("LazyFactory", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            var originalFactory = helperFactory.GetValue(null);
            var factory = HostObject.Of<RT_DotNetHelperFactory.IDotNetHelperFactory>(new Dictionary<string, Func<object[], object>>
            {
                { "CreateInterfaceListAdapter", _ => HostObject.Of<RT_InterfaceListAdapter.IInterfaceListAdapter>(new Dictionary<string, Func<object[], object>>()) },
            });
            helperFactory.SetValue(null, new Lazy<RT_DotNetHelperFactory.IDotNetHelperFactory>(() => factory));
            try
            {
                var options = new Melnotro.Edp.ComponentSearch.ClientWrapper.Utils.InternalOptions();
                // The library manager gets null dependencies. The first query still lists the
                // single library, named "Resistors".
                var provider = new ClientSearchSourceProvider(new LocalLibraryManager(null, null, null), options);
                Assert.Equal("Resistors", provider.GetSearchSources().Single().Name);

                // After switching to managed sources only and clearing the provider's memory
                // cache, the next query returns no sources, so the local library is gone.
                options.IsOnlyManagedSources = true;
                provider.ClearMemoryCache(false);
                Assert.Empty(provider.GetSearchSources());
            }
            finally
            {
                DXP.GlobalVars.Client = null;
                // The integrated library server global is cleared by reflection, together with the
                // client and the helper factory, so later tests start without this test's state.
                typeof(IntegratedLibrary.GlobalVars).GetField("integratedLibraryServer", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
                helperFactory.SetValue(null, originalFactory);
                File.Delete(file);
            }
        }
    }
}
