/*
 * Checks the part choices adapters against one supply chain view model that implements both the
 * vault-based and the file-based interface and records each call it receives as text. The
 * constructor gives the part search entry a part search that returns this view model, so the
 * adapters made in the tests reach it. Each test then sets an adapter's state and compares the
 * recorded calls.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Melnotro.Edp.PartSearch.Interfaces;
using Melnotro.Edp.PartSearch.Interfaces.SupplyChain;
using Melnotro.Tests.GalroZo;
using Plugins.RevisionAspects.PartChoices.Wpf.Adapters;
using Rt_ComponentLibrary;
using Rt_EDMS;
using Xunit;

namespace Melnotro.Tests.PartChoicesWpf
{
    /// <summary>
    /// The part choices aspect's view model adapters over the part search's supply chain view
    /// models (the WPF frame around them cannot load under Mono): the revision the explorer selects
    /// and the library document the host hands in reach the view model.
    /// </summary>
    public class PartChoicesAdapterTests
    {
        private readonly List<string> calls = new List<string>();

        public PartChoicesAdapterTests()
        {
            // The extra type lets one object serve both adapters. The async methods return
            // finished tasks, so awaits complete at once.
            var viewModel = HostObject.Of<ISupplyChainWpfViewModel_VaultBased>(new Dictionary<string, Func<object[], object>>
            {
                ["Init"] = a => { calls.Add("Init " + string.Join(",", a)); return null; },
                ["LoadSupplyChainDataAsync"] = a => { calls.Add("Load"); return Task.FromResult(true); },
                ["SetDocumentAsync"] = a => { calls.Add("Document " + string.Join(",", a)); return Task.FromResult(0); },
            }, typeof(ISupplyChainWpfViewModel_FileBased));
            // PartSearchEntry is static and xUnit makes a new instance for each test, so each test
            // sets it up again with a view model whose call list belongs to that test.
            PartSearchEntry.Init(HostObject.Of<IPartSearch>(new Dictionary<string, Func<object[], object>>
            {
                ["CreateSupplyChainWpfViewModel"] = a => viewModel,
            }));
        }

        /// <summary>
        /// Builds an object with a single method, named by guidMethod, that returns the given
        /// identifier.
        /// </summary>
        private static T Record<T>(string guidMethod, string guid) =>
            HostObject.Of<T>(new Dictionary<string, Func<object[], object>> { [guidMethod] = _ => guid });

        [Fact]
        public void SelectedRevisionInitsAndLoadsTheVaultBasedModel()
        {
            var adapter = new PartChoicesViewModel_VaultBasedAdapter();
            var vault = Record<IEDMS_Vault>("GetVaultGUID", "V1");
            var item = Record<IULB_Item>("GetGUID", "I1");

            // Without a revision the adapter makes no call and leaves VaultID null. With one, it
            // calls Init with the vault, item and revision identifiers and then loads.
            adapter.SetState(vault, item, null);
            Assert.Empty(calls);
            Assert.Null(adapter.VaultID);

            adapter.SetState(vault, item, Record<IULB_ItemRevision>("GetGUID", "R1"));
            Assert.Equal(new[] { "Init V1,I1,R1", "Load" }, calls);
        }

        [Fact]
        public void LibraryDocumentIsLoadedByItsFileName()
        {
            var adapter = new PartChoicesViewModel_FileBasedAdpater();
            // The document reaches the view model as its file name plus the flag passed in, which
            // is shown as True.
            adapter.SetState(Record<IComponentLibraryDocument>("GetFileName", @"C:\Lib\Parts.CmpLib"), true);
            Assert.Equal(new[] { @"Document C:\Lib\Parts.CmpLib,True" }, calls);
        }
    }
}
